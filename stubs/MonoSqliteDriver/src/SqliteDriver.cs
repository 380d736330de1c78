// Stand-in for the database: an NHibernate driver for SQLite through Mono's own Mono.Data.Sqlite,
// used in place of the original server's database, which cannot be had here.
using NHibernate.Driver;

namespace MonoSqliteDriver
{
	/// <summary>
	/// Loads Mono.Data.Sqlite by its full name (the short name is not found in the GAC). Unlike
	/// NHibernate's SQLite20Driver it hooks no StateChange handler on the connection (that aborts under Mono).
	/// </summary>
	public class SqliteDriver : ReflectionBasedDriver
	{
		public SqliteDriver()
			: base("Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756",
				"Mono.Data.Sqlite.SqliteConnection", "Mono.Data.Sqlite.SqliteCommand")
		{
		}

		public override bool UseNamedPrefixInSql => true;

		public override bool UseNamedPrefixInParameter => true;

		public override string NamedPrefix => "@";

		public override bool SupportsMultipleOpenReaders => false;
	}
}
