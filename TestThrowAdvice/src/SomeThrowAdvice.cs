using System;
using Spring.Aop;
using log4net;
using System.Reflection;

namespace TestThrowAdvice
{
    /// <summary>
    /// Throws advice chosen by method signature: Spring.NET calls the AfterThrowing overload whose
    /// exception parameter most closely matches the thrown type.
    /// </summary>
    public class SomeThrowAdvice: IThrowsAdvice
    {
        private ILog logger;
        public SomeThrowAdvice()
        {
            // Logger named after the runtime type, so log4net configuration keyed to that type
            // name controls this output.
            logger = LogManager.GetLogger(this.GetType());
        }

        /// <summary>
        /// 织入逻辑，记录异常
        /// </summary>
        /// <param name="method"></param>
        /// <param name="args"></param>
        /// <param name="target"></param>
        /// <param name="exception"></param>
        public void AfterThrowing(MethodInfo method, object[] args,
            object target, Exception exception)
        {
            logger.Info("记录异常", exception);
        }

        /// <summary>
        /// 织入逻辑，记录异常
        /// </summary>
        /// <param name="method"></param>
        /// <param name="args"></param>
        /// <param name="target"></param>
        /// <param name="exception"></param>
        public void AfterThrowing(MethodInfo method, object[] args,
            object target, System.IO.FileNotFoundException exception)
        {
            // Used instead of the general overload when a missing-file exception is thrown.
            logger.Info("文件没有找到...", exception);
        }
    }
}
