/*
 * Fetches an IAdd proxy from the Spring context, prints its sum of 5 and 2, closes it as a WCF
 * channel, then waits for input.
 */
using System;
using Spring.Context;
using Spring.Context.Support;
using Contracts;
using System.ServiceModel;

namespace Client
{
    public class Program
    {
        static void Main()
        {
        	IApplicationContext ctx = ContextRegistry.GetContext();
        	try
        	{
        		var addService = ctx.GetObject("addService") as IAdd;

        		Console.WriteLine(string.Format("invocation result is :{0}", addService.Add(5, 2)));
        		(addService as ICommunicationObject).Close();
        	}
        	catch(Exception ex)
        	{
        		Console.WriteLine(ex.StackTrace);
        		
        		// Rethrowing keeps the original stack trace and skips the final Console.Read.
        		throw;
        	}
        	
        	Console.Read();
        }
    }
}
