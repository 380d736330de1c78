using System;
using Spring.Orm.Hibernate.Support;

namespace SpringClient.Utility.Product
{
	/// <summary>
	/// This is a data access object interface class to provide persistence store
	/// support for the Product business entity.
	/// </summary>
	public interface IUProductDAO
	{
		/// <summary>
		/// Inserts the Product Instance into the persistence store
		/// </summary>
		/// <param name="Product">The Product instance to be inserted</param>
		/// <returns>Returns the inserted Product instance from the persistence store</returns>
		UProductDTO Create(UProductDTO Product);

		/// <summary>
		/// Retrives the Product instance from the persistence store
		/// </summary>
		/// <param name="ProductID">The unique ProductID for the instance</param>
		/// <returns>The Product instance asked to retrive</returns>
		UProductDTO Retrive(Int64 ProductID);

		/// <summary>
		/// Updates the Product instance in the persistence store
		/// </summary>
		/// <param name="Product">The Product instance to be updated</param>
		void Update(UProductDTO Product);

		
		/// <summary>
		/// Delete the Product instance in the persistence store
		/// </summary>
		/// <param name="Product">The Product instance to be deleted</param>
		void Delete(UProductDTO Product);

		/// <summary>
		/// Runs a query with positional parameters and returns matches as a typed array.
		/// Implementations may return null instead of an empty array when the underlying query
		/// yields no list, so callers should check for null before iterating.
		/// </summary>
		UProductDTO[] FindProducts (string queryString, object[] Parameters);
	}
}
