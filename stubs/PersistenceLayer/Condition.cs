// Replacement of the PersistenceLayer library, made for this project: it stores into SQLite.
using System;
using System.Collections.Generic;

namespace PersistenceLayer
{
	/// <summary>
	/// The tests of a criteria or query on its attributes, joined with AND.
	/// </summary>
	public class Condition
	{
		/// <summary>Each test: the attribute and its operator, and the value it is compared with.</summary>
		private readonly List<KeyValuePair<string, object>> tests = new List<KeyValuePair<string, object>>();

		public void AddEqualTo(string attributeName, object value)
		{
			tests.Add(new KeyValuePair<string, object>(attributeName + " =", value));
		}

		public void AddNotEqualTo(string attributeName, object value)
		{
			tests.Add(new KeyValuePair<string, object>(attributeName + " <>", value));
		}

		public void AddGreaterThan(string attributeName, object value)
		{
			tests.Add(new KeyValuePair<string, object>(attributeName + " >", value));
		}

		public void AddIn(string attributeName, string[] inList)
		{
			tests.Add(new KeyValuePair<string, object>(attributeName + " IN", inList));
		}

		/// <summary>The WHERE clause, with each value added to the command's values.</summary>
		internal string Where(List<object> values)
		{
			if (tests.Count == 0)
				return "";
			List<string> clauses = new List<string>();
			foreach (KeyValuePair<string, object> test in tests)
			{
				string[] list = test.Value as string[];
				clauses.Add(test.Key + " " + (list == null ? Db.Param(values, test.Value)
					: "(" + string.Join(", ", Array.ConvertAll(list, item => Db.Param(values, item))) + ")"));
			}
			return " WHERE " + string.Join(" AND ", clauses);
		}
	}
}
