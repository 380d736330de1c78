namespace TestThrowAdvice
{
    /// <summary>
    /// 定义业务逻辑的接口
    /// </summary>
    public interface IHello
    {
        /// <summary>
        /// Callers reach this through the woven proxy, not the concrete class.
        /// </summary>
        void Hello(string name);
    }
}
