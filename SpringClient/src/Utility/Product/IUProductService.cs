/*
 * Contract for product save, load, update, delete and query calls, which RpcUProductService
 * reaches through the Spring context.
 */
using System;

namespace SpringClient.Utility.Product
{
	/// <summary>
	/// Summary description for UProductService.
	/// </summary>
	public interface IUProductService
	{
		/// <summary>
		/// The setter lets the data access object be supplied from outside.
		/// </summary>
		IUProductDAO ProductDAO
		{
			get;
			set;
		}

		UProductDTO SaveProduct(UProductDTO Product);

		UProductDTO RetriveProduct(Int64 ProductID);

		void UpdateProduct(UProductDTO Product);

		void DeleteProduct(UProductDTO Product);

		UProductDTO[] FindProducts (string queryString, object[] Parameters);
	}
}
