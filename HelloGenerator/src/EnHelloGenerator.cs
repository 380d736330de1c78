/*
 * Builds an English greeting by placing the given name after a fixed prefix.
 */
namespace IocInCSharp
{
	public class EnHelloGenerator : IHelloGenerator
	{
		public string GetHelloString(string name)
		{
			return string.Format("Hello, {0}", name);
		}
	}
}
