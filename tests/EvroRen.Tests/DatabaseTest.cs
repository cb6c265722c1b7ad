using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvroRen.Tests
{
	/// <summary>
	/// Each test starts on a database built afresh with sqlite3 from EvroRen.Model/EvroRen.sql,
	/// in the file that the App.config's ConnectionString names.
	/// </summary>
	public abstract class DatabaseTest
	{
		/// <summary>Read once, before any test makes a cookie (see the replacement's Db).</summary>
		private static readonly string connection = ConfigurationManager.AppSettings["ConnectionString"];

		protected DatabaseTest()
		{
			string file = connection.Substring(connection.IndexOf('=') + 1);
			File.Delete(file);
			string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvroRen.sql");
			ProcessStartInfo start = new ProcessStartInfo("sqlite3", "\"" + file + "\" \".read '" + schema + "'\"");
			start.UseShellExecute = false;
			using (Process sqlite = Process.Start(start))
			{
				sqlite.WaitForExit();
				Assert.Equal(0, sqlite.ExitCode);
			}
		}

		/// <summary>One column of every row, joined with commas.</summary>
		protected static string Names(DataTable table, string column)
		{
			return string.Join(",", table.Rows.Cast<DataRow>().Select(row => row[column]));
		}
	}
}
