using Spring.Aop.Framework;

namespace IocInCSharp
{
	public class MainApp
	{
		public static void Main()
		{
			SayHello sayHello = new SayHello();
			sayHello.HelloGenerator = new CnHelloGenerator();

			// Calls through the proxy run MethodInterceptor around the SayHello method.
			ProxyFactory factory = new ProxyFactory(sayHello);
			factory.AddAdvice(new MethodInterceptor());
			((ISayHello)factory.GetProxy()).SayHelloTo("jdoe");
		}
	}
}
