using NHibernate;
using ProjectBase.Data.NHibernate;
using System;
using System.Web;

namespace ProjectBase.Web.NHibernate
{
	/// <summary>
	/// Stocke la session dans le context.
	/// </summary>
	public class WebSessionStorage : ISessionStorage
	{
		private const string CurrentSessionKey = "nhibernate.current_session";

		public ISession Session
		{
			get
			{
				var context = HttpContext.Current;
				// The getter subscribes to EndRequest while no session is stored; the handler is taken
				// off first, so the pooled application instance holds it once.
				var currentSession = context.Items[CurrentSessionKey] as ISession;

				if (currentSession == null)
				{
					context.ApplicationInstance.EndRequest -= ApplicationInstance_EndRequest;
					context.ApplicationInstance.EndRequest += ApplicationInstance_EndRequest;
				}

				return currentSession;
			}
			set
			{
				var context = HttpContext.Current;
				context.Items[CurrentSessionKey] = value;
			}
		}

		private void ApplicationInstance_EndRequest(object sender, EventArgs e)
		{
			// Reading Session here keeps the one subscription when it is empty; only a stored
			// session is closed and removed.
			var session = this.Session;
			if (session != null)
			{
				session.Close();

				var context = HttpContext.Current;
				context.Items.Remove(CurrentSessionKey);
			}
		}
	}
}
