using System;
namespace SpringClient.Utility.Product
{
	/// <summary>
	/// This service class is to provide the service functionality for the 
	/// Product entity.
	/// </summary>
	public class UProductServiceImpl : IUProductService
	{
		/// <summary>
		/// Null until the setter runs, so calling any service method before injection throws
		/// NullReferenceException.
		/// </summary>
		private IUProductDAO productDAO;

		public UProductServiceImpl()
		{
		}

		/// <summary>
		/// The ProductDAO instance will be set by Spring during service
		/// initialization.
		/// </summary>
		public IUProductDAO ProductDAO
		{			
			get {return productDAO;}
			set 
			{
				productDAO = value;
			}
		}
       	#region IProductService Members
		
		public UProductDTO SaveProduct(UProductDTO Product)
		{
			// Pure pass-through: no validation or extra logic here, and the return value is
			// whatever the DAO returns.
			return productDAO.Create(Product);
		}

		public UProductDTO RetriveProduct(Int64 ProductID)
		{
			return productDAO.Retrive(ProductID);
		}
		
		public void UpdateProduct(UProductDTO Product)
		{
			productDAO.Update(Product);
		}

		public void DeleteProduct(UProductDTO Product)
		{
			productDAO.Delete(Product);
		}

		public UProductDTO[] FindProducts(string queryString, object[] Parameters)
		{
			return productDAO.FindProducts(queryString, Parameters);
		}
		#endregion
	}
}
