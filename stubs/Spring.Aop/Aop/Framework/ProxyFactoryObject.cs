// Stand-in for Spring.NET's ProxyFactoryObject (Spring.Aop): a proxy defined in XML, made by ProxyFactory.
using AopAlliance.Aop;
using Spring.Objects.Factory;

namespace Spring.Aop.Framework
{
    /// <summary>
    /// Gives a proxy of Target that runs the advice named in InterceptorNames (objects of the same factory),
    /// in that order.
    /// </summary>
    public class ProxyFactoryObject : IFactoryObject, IObjectFactoryAware
    {
        private IObjectFactory objectFactory;

        public object Target { get; set; }

        public string[] InterceptorNames { get; set; }

        public IObjectFactory ObjectFactory
        {
            set { objectFactory = value; }
        }

        public object GetObject()
        {
            var factory = new ProxyFactory(Target);
            foreach (var name in InterceptorNames ?? new string[0])
                factory.AddAdvice((IAdvice)objectFactory.GetObject(name));
            return factory.GetProxy();
        }
    }
}
