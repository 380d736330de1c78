namespace ProjectBase.Core.PersistenceSupport
{
	/// <summary>
	/// Base of a persistent domain class whose key is of type TId.
	/// </summary>
	public abstract class PersistentObjectWithTypedId<TId>
	{
		public virtual TId ID { get; protected set; }
	}
}
