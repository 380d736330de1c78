// Test data for the DAO/controller config generator (ProjectBase.SpringDaoGen).
using System;
using ProjectBase.Core.PersistenceSupport;

namespace ProjectBaseSample.Domain
{
	public interface IDao<T> { }
	public interface IDaoWithTypedId<T, TId> { }

	public class Customer : PersistentObject { }
	/// <summary>
	/// Keyed by Guid, unlike Customer and Product.
	/// </summary>
	public class Order : PersistentObjectWithTypedId<Guid> { }
	public class Product : PersistentObject { }
	/// <summary>
	/// Product is the only entity here with its own dao class.
	/// </summary>
	public class ProductDao : IDao<Product> { }
}
