using Spring.Orm.Hibernate.Support;
using System.Collections.Generic;
using System.Collections;
using System;

namespace SpringClient.Utility.Product
{
	/// <summary>
	/// This Data access object class provides persistence support to the Product
	/// business entity.
	/// This class extends Spring's HibernateDaoSupport. Also provides interface to the service layer.
	/// The Hibernate session and transactions are managed by the Spring Container.
	/// </summary>
	public class UProductDAO : HibernateDaoSupport, IUProductDAO
	{
		/// 
		/// The Spring Hibernate template wrapper will internally provide hibernate
		/// session and commits transaction internally..
		/// 

		#region IProductDAO Members

		/// <summary>
		/// Inserting the Product instance into the database using Hibernate3.
		/// The transactions will be managed by Spring
		/// </summary>
		/// <param name="Product">The Product Instance to be inserted in the DB</param>
		/// <returns>The inserted Product Returned from the DB</returns>
		public UProductDTO Create(UProductDTO Product)
		{
			//The HibernateTemplate is provided by the Spring Framework
			HibernateTemplate.Save(Product);		
			// Returns the same instance that was passed in, with any identifier assigned by Save,
			// not a fresh copy read back.
			return Product;
		}

		/// <summary>
		/// Retrives the Product instance from the DB and returns the data as instance of the Product
		/// </summary>
		/// <param name="ProductID">The unique ProductID to retrive the instance</param>
		/// <returns>The Product Instance</returns>
		public UProductDTO Retrive(Int64 ProductID)
		{
			// Load, unlike Get, does not return null for a missing ID; a missing row surfaces as
			// an exception, possibly only when the returned proxy is first used.
			return HibernateTemplate.Load(typeof(UProductDTO), ProductID) as UProductDTO ;
		}

		public void Update(UProductDTO Product)
		{
			HibernateTemplate.Update (Product);
		}

		public void Delete(UProductDTO Product)
		{
			HibernateTemplate.Delete (Product);
		}

		public UProductDTO[] FindProducts (string queryString, object[] Parameters)
		{
			IList result = HibernateTemplate.Find (queryString, Parameters);

			if (result != null)
			{
				// Copies into a typed array. An empty list gives a zero-length array, and a null
				// result is passed through as null.
				UProductDTO[] resultArray = new UProductDTO[result.Count];
				result.CopyTo(resultArray, 0);
				return resultArray;
			}
			else
				return null;
		}

		#endregion
	}
}
