/*
 * Fetches the object named ISayHelloInterface from the Spring.NET context and writes its greeting
 * to the console.
 */
using System;
using Spring.Context.Support;

namespace SpringDotNETExample
{
    class Program
    {
        static void Main(string[] args)
        {
            var context = ContextRegistry.GetContext();

            // The cast throws if that object does not implement ISayHello.
            var hello = (ISayHello)context.GetObject("ISayHelloInterface");
           
            System.Console.WriteLine(hello.SayHello);
        }
    }
}
