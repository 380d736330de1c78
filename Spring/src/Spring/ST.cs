namespace Spring
{
    /// <summary>
    /// 常用类型缩写
    /// </summary>
    public class ST : SystemTypes
    {
    }
}
