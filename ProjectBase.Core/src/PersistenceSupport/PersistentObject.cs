namespace ProjectBase.Core.PersistenceSupport
{
	/// <summary>
	/// Base of a persistent domain class with an int key.
	/// </summary>
	public abstract class PersistentObject : PersistentObjectWithTypedId<int>
	{
	}
}
