/*
 * Prints a greeting for the given name to the console, then always throws an exception.
 */
using System;
using AopAlliance.Intercept;

namespace TestThrowAdvice
{
    public class HelloSpeaker : IHello
    {
        public void Hello(string name)
        {
            System.Console.WriteLine("Hello, " + name);
            throw new Exception("发生异常...");
        }
    }
}
