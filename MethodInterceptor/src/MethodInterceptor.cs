/*
 * Logs to the console before and after an intercepted method call, returning the call's result
 * unchanged.
 */
using System;

using AopAlliance.Intercept;

namespace IocInCSharp
{
	internal class MethodInterceptor : IMethodInterceptor
	{
		#region IMethodInterceptor Members
		public object Invoke(IMethodInvocation invocation)
		{
			Console.WriteLine("Before Method Call...");
			// If Proceed throws, the after message is skipped.
			object returnValue = invocation.Proceed();
			Console.WriteLine("After Method Call...");
			return returnValue;
		}
		#endregion
	}
}
