/*
 * Sets up log4net, loads a Spring context from an XML file, takes the object named HelloProxy as
 * an IHello, calls Hello, and prints any exception message before waiting for input.
 */
using log4net.Config;
using Spring.Context;
using Spring.Context.Support;

namespace TestThrowAdvice
{
    public class Program
    {
        static void Main(string[] args)
        {
            // 配置Log4Net
            XmlConfigurator.Configure();

            // 读取Spring配置文件
            IApplicationContext ctx = new XmlApplicationContext("../../SpringNet.xml");
            // 获取一个IHello对象
            IHello hello = (IHello)ctx.GetObject("HelloProxy");

            // Hello may throw, so catching here prints the message instead of ending the program.
            try
            {
                // 调用方法
                hello.Hello("Taylor");
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            // 阻止屏幕闪烁
            System.Console.Read();
        }
    }
}
