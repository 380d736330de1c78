// Stand-in for Spring.NET's NHibernate support (HibernateTemplate), handing on to NHibernate.
using System;
using System.Collections;
using NHibernate;

namespace Spring.Orm.Hibernate.Support
{
	/// <summary>Runs each call in a session of its own, within a transaction that is committed at its end.</summary>
	public class HibernateTemplate
	{
		public HibernateTemplate(ISessionFactory sessionFactory)
		{
			SessionFactory = sessionFactory;
		}

		public ISessionFactory SessionFactory { get; }

		private object Execute(Func<ISession, object> action)
		{
			using (ISession session = SessionFactory.OpenSession())
			using (ITransaction tx = session.BeginTransaction())
			{
				object result = action(session);
				tx.Commit();
				return result;
			}
		}

		public object Save(object entity) => Execute(s => s.Save(entity));

		public object Load(Type entityType, object id) => Execute(s => s.Load(entityType, id));

		public void Update(object entity) => Execute(s => { s.Update(entity); return null; });

		public void Delete(object entity) => Execute(s => { s.Delete(entity); return null; });

		/// <summary>Runs an HQL query whose positional parameters (?) take the values in order.</summary>
		public IList Find(string queryString, object[] values) => (IList)Execute(s =>
		{
			IQuery query = s.CreateQuery(queryString);
			for (int i = 0; values != null && i < values.Length; i++)
				query.SetParameter(i, values[i]);
			return query.List();
		});
	}
}
