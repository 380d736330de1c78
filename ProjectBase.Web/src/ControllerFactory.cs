/*
 * Builds MVC controllers by reflection from the first public constructor the controller type
 * reports. Each constructor parameter's type carries a ConcreteTypeAttribute naming the class to
 * load. That class is created with its parameterless constructor, and the controller is then built
 * from those instances in parameter order.
 */
using ProjectBase.Core;
using System;
using System.Collections;
using System.Web;
using System.Web.Mvc;

namespace ProjectBase.Web
{
	public class ControllerFactory : DefaultControllerFactory
	{
		protected override IController GetControllerInstance(Type controllerType)
		{
			if (controllerType == null)
			{
				return base.GetControllerInstance(controllerType);
			}

			var constructors = controllerType.GetConstructors();

			foreach (var constructor in constructors)
			{
				var parametersList = new ArrayList();
				var parameters = constructor.GetParameters();

				foreach (var parameter in parameters)
				{
					var parameterType = parameter.ParameterType;
					var customAttribute = Attribute.GetCustomAttribute(parameterType, typeof(ConcreteTypeAttribute));
					var attribute = customAttribute as ConcreteTypeAttribute;
					var type = Type.GetType(attribute.TypeName);

					// An open generic target takes the parameter's own type arguments: for
					// example, a named Foo<> for a parameter of type IFoo<Bar> becomes Foo<Bar>.
					if (type.ContainsGenericParameters)
					{
						var genericTypes = parameterType.GetGenericArguments();
						type = type.MakeGenericType(genericTypes);
					}

					var instance = Activator.CreateInstance(type);
					parametersList.Add(instance);
				}

				var parameterInstances = parametersList.ToArray();
				return Activator.CreateInstance(controllerType, parameterInstances) as IController;
			}

			return base.GetControllerInstance(controllerType);
		}
	}
}
