/*
 * Loads the Spring.NET context named in configuration, then waits for console input so the process
 * stays alive; AddService implements IAdd by summing two integers.
 */
using Spring.Context;
using Spring.Context.Support;
using Spring.Objects.Factory;
using System;
using System.ServiceModel;
using Contracts;

namespace ServiceHost
{
    class Program
    {
        static void Main()
        {
            //Назначение специально созданного контекста приложения. 
            ContextRegistry.GetContext();

            Console.WriteLine("Service is running...");
            // Returning from Main ends the process, so this read keeps it alive.
            Console.Read();
        }
    }

    public class AddService : IAdd
    {
        public int Add(int x, int y)
        {
            // In an unchecked context, int.MaxValue + 1 wraps to int.MinValue.
            return x + y;
        }
    }
}
