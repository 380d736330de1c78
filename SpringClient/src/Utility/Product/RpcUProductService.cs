/*
 * Remotely callable front for product operations: each call looks up the UProductService object in
 * the Spring context and forwards to it, so BuildSpringContext must run before any call.
 * ExposeServices registers this type as SingleCall, so each remote call gets a new instance.
 */
using System;

namespace SpringClient.Utility.Product
{
	public class RpcUProductService : MarshalByRefObject
	{
		private string SERVICE_NAME="UProductService";

		// The queries that remote clients may run; their values come in as parameters.
		private static readonly string[] QUERIES = { "from UProductDTO p where p.Name = ?" };

	
		public RpcUProductService()
		{

		}

		public UProductDTO SaveProduct(UProductDTO Product)
		{
			return (SpringClient.Service.ServiceFactory.ProvideService(SERVICE_NAME) as IUProductService).SaveProduct(Product);
		}

		public UProductDTO RetriveProduct(System.Int64 ProductID)
		{
			return (SpringClient.Service.ServiceFactory.ProvideService(SERVICE_NAME) as IUProductService).RetriveProduct(ProductID);
		}

		public void UpdateProduct(UProductDTO Product)
		{
			(SpringClient.Service.ServiceFactory.ProvideService(SERVICE_NAME) as IUProductService).UpdateProduct(Product);
		}

		public void DeleteProduct(UProductDTO Product)
		{
			(SpringClient.Service.ServiceFactory.ProvideService(SERVICE_NAME) as IUProductService).DeleteProduct(Product);
		}

		public UProductDTO[] FindProducts (string queryString, object[] parameters)
		{
			// Array.IndexOf compares whole strings exactly and case-sensitively, so any text not
			// listed in QUERIES, including a null queryString, is rejected before reaching the
			// service.
			if (Array.IndexOf(QUERIES, queryString) < 0)
				throw new ArgumentException("Unknown query: " + queryString, "queryString");
			return (SpringClient.Service.ServiceFactory.ProvideService(SERVICE_NAME) as IUProductService).FindProducts(queryString, parameters);
		}

	}
}
