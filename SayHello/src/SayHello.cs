/*
 * Prints a greeting for a name using a generator assigned through the HelloGenerator property,
 * which must be set before SayHelloTo is called.
 */
using System;

namespace IocInCSharp
{
    public class SayHello : ISayHello
    {
        private IHelloGenerator _helloGen;
        public IHelloGenerator HelloGenerator
        {
            get
            {
                return _helloGen;
            }
            set
            {
                _helloGen = value;
            }
        }

        public void SayHelloTo(String name)
        {
            // With no generator assigned, a fixed notice is printed instead of throwing.
            if (_helloGen!=null)
                Console.WriteLine(_helloGen.GetHelloString(name));
            else
                Console.WriteLine("Client.hello is not initialized");
        }
    }
}
