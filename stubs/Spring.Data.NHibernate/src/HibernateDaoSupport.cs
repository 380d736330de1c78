// Stand-in for Spring.NET's NHibernate support (HibernateDaoSupport), handing on to NHibernate.
using NHibernate;

namespace Spring.Orm.Hibernate.Support
{
	/// <summary>Base of a data access object: the context sets its SessionFactory, it gives a HibernateTemplate over it.</summary>
	public abstract class HibernateDaoSupport
	{
		public ISessionFactory SessionFactory
		{
			get { return HibernateTemplate?.SessionFactory; }
			set { HibernateTemplate = new HibernateTemplate(value); }
		}

		public HibernateTemplate HibernateTemplate { get; set; }
	}
}
