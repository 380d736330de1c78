/*
 * Adapts a Spring object factory to the Common Service Locator; the base class routes its lookups
 * into the two overrides, which query the factory given at construction.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Spring.Objects.Factory;

namespace SalesManagementSystem.Infrastructure
{
    public class SpringServiceLocator : ServiceLocatorImplBase
    {
        private readonly IListableObjectFactory _factory;

        public SpringServiceLocator(IListableObjectFactory factory)
        {
            _factory = factory;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            // The object is found by its name alone.
            return _factory.GetObject(key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _factory.GetObjectsOfType(serviceType).Values;
        }
    }
}
