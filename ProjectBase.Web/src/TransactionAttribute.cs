/*
 * Wraps a decorated MVC action in a transaction on the current NHibernate session, begun before
 * the action and committed after it only if no exception occurred.
 */
using ProjectBase.Data.NHibernate;
using System;
using System.Web;
using System.Web.Mvc;

namespace ProjectBase.Web
{
	public class TransactionAttribute : ActionFilterAttribute
	{
		public override void OnActionExecuting(ActionExecutingContext filterContext)
		{
			NHibernateSession.Current.BeginTransaction();
		}

		public override void OnActionExecuted(ActionExecutedContext filterContext)
		{
			if (filterContext.Exception == null)
			{
				NHibernateSession.Current.Transaction.Commit();
			}
		}
	}
}
