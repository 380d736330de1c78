/*
 * Creates a SayHello, assigns it a CnHelloGenerator through its property, then greets one name.
 */
namespace IocInCSharp
{
    public class MainApp
    {
		public static void Main()
        {
            ISayHello sayHello = new SayHello();
            sayHello.HelloGenerator = new CnHelloGenerator();
            sayHello.SayHelloTo("janedoe");
        }
    }
}
