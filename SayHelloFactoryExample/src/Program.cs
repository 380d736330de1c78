using System;

namespace IocInCSharp
{
    /// <summary>
    /// Example of SayHelloFactory: creates the object that App.config names (first argument) and
    /// says hello through it.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            ISayHello sayHello = (ISayHello)SayHelloFactory.Create(args[0]);
            if (sayHello == null)
                Console.WriteLine("no object named " + args[0]);
            else
                sayHello.SayHelloTo("jdoe");
        }
    }
}
