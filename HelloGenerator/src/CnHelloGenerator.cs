/*
 * Builds a Chinese greeting by inserting the given name into a fixed template.
 */
namespace IocInCSharp
{
	public class CnHelloGenerator : IHelloGenerator
	{
		public string GetHelloString(string name)
		{
			return string.Format("你好，{0}！", name);
		}
	}
}
