// Test data for the DAO/controller config generator (ProjectBase.SpringDaoGen).
using System;
using ProjectBaseSample.Domain;

namespace ProjectBaseSample.Controllers
{
	public class CustomersController
	{
		public CustomersController(IDao<Customer> customers, IDaoWithTypedId<Order, Guid> orders) { }
	}

	public class HomeController
	{
		public HomeController(string title) { }
	}
}
