// Replacement of the PersistenceLayer library, made for this project: it stores into SQLite.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using Mono.Data.Sqlite;

namespace PersistenceLayer
{
	/// <summary>
	/// The connection and the mapping of an entity class: table = class name, column = property
	/// name, key = the first property that the class declares.
	/// </summary>
	internal static class Db
	{
		/// <summary>
		/// The calling program's config file names the database, as a site's Web.config would. It is
		/// read once: under Mono, System.Web can swap the configuration system once a cookie is made.
		/// </summary>
		private static readonly string connectionString = ConfigurationManager.AppSettings["ConnectionString"];

		/// <summary>The connection of the Transaction being processed on this thread, if any.</summary>
		[ThreadStatic]
		private static SqliteConnection shared;

		internal static PropertyInfo[] Columns(Type type)
		{
			return type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		}

		/// <summary>Adds a value to a command's values and returns the name of its parameter.</summary>
		internal static string Param(List<object> values, object value)
		{
			values.Add(value);
			return "@p" + (values.Count - 1);
		}

		internal static T Run<T>(string sql, List<object> values, Func<SqliteCommand, T> work)
		{
			SqliteConnection conn = shared ?? Open();
			try
			{
				using (SqliteCommand cmd = conn.CreateCommand())
				{
					cmd.CommandText = sql;
					for (int i = 0; i < values.Count; i++)
						cmd.Parameters.AddWithValue("@p" + i, ToDb(values[i]));
					return work(cmd);
				}
			}
			finally
			{
				if (conn != shared)
					conn.Dispose();
			}
		}

		/// <summary>Runs work on one connection inside one SQLite transaction, rolled back on an error.</summary>
		internal static void InTransaction(Action work)
		{
			List<object> none = new List<object>();
			shared = Open();
			try
			{
				Run("BEGIN", none, cmd => cmd.ExecuteNonQuery());
				try
				{
					work();
				}
				catch
				{
					Run("ROLLBACK", none, cmd => cmd.ExecuteNonQuery());
					throw;
				}
				Run("COMMIT", none, cmd => cmd.ExecuteNonQuery());
			}
			finally
			{
				shared.Dispose();
				shared = null;
			}
		}

		private static SqliteConnection Open()
		{
			SqliteConnection conn = new SqliteConnection(connectionString);
			conn.Open();
			return conn;
		}

		/// <summary>Booleans go in as 1 or 0, dates as fixed-width text that sorts in time order.</summary>
		private static object ToDb(object value)
		{
			if (value is bool)
				return (bool)value ? 1 : 0;
			if (value is DateTime)
				return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
			return value ?? DBNull.Value;
		}
	}
}
