namespace IocInCSharp
{
	/// <summary>
	/// Says hello through the generator that is assigned to HelloGenerator.
	/// </summary>
	public interface ISayHello
	{
		IHelloGenerator HelloGenerator { get; set; }

		void SayHelloTo(string name);
	}
}
