/*
 * Grants two users permissions through the PermissionLogic singleton, then runs one customer
 * business-logic object first as Bob and then as Alice by switching UserProvider.CurrentUser. Bob,
 * who holds only ReadCustomer, tries to create and save inside handlers for
 * MissingPermissionException so the run continues. Alice, who holds all four permissions, creates,
 * saves, reads and deletes a customer.
 */
namespace ApplicationExample
{
	using Org.Company.BusinessLogic;
	using Org.Company.BusinessLogic.DataObjects;
	using Org.Company.BusinessLogic.PermissionManagement;
	using System;

	public class Program
	{
		public static void Main(string[] args)
		{
			User user = new User { Name = "Bob" };
			User adminUser = new User { Name = "Alice" };
			PermissionLogic.Instance.AddPermission(user, "ReadCustomer");
			PermissionLogic.Instance.AddPermission(adminUser, "CreateCustomer");
			PermissionLogic.Instance.AddPermission(adminUser, "WriteCustomer");
			PermissionLogic.Instance.AddPermission(adminUser, "ReadCustomer");
			PermissionLogic.Instance.AddPermission(adminUser, "DeleteCustomer");

			Org.Company.BusinessLogic.Interfaces.ICustomerBusinessLogic cbl = new BusinessLogicFactory().CreateCustomerBusinessLogic();
			UserProvider.CurrentUser = user;
			try
			{
				cbl.CreateNewCustomer();
			}
			catch (MissingPermissionException)
			{
				Console.WriteLine("Missing permission for Bob.");
			}

			// Bob holds ReadCustomer, so this call has no handler; it looks up a random new Guid.
			Customer customer = cbl.ReadCustomer(Guid.NewGuid());
			try
			{
				cbl.SaveCustomer(customer);
			}
			catch (MissingPermissionException)
			{
				Console.WriteLine("Missing permission for Bob.");
			}

			UserProvider.CurrentUser = adminUser;
			customer = cbl.CreateNewCustomer();
			cbl.SaveCustomer(customer);
			// Reads back by the Id of the customer Alice just created and saved.
			customer = cbl.ReadCustomer(customer.Id);
			cbl.DeleteCustomer(customer);
		}
	}
}
