namespace IocInCSharp
{
	/// <summary>
	/// Makes the greeting for a name; CnHelloGenerator and EnHelloGenerator implement it.
	/// </summary>
	public interface IHelloGenerator
	{
		string GetHelloString(string name);
	}
}
