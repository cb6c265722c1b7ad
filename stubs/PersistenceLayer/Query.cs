// Replacement of the PersistenceLayer library, made for this project: it stores into SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace PersistenceLayer
{
	/// <summary>
	/// Every attribute of an entity; the callers name it in two ways.
	/// </summary>
	public enum AttributeType
	{
		All,
		ALL_ATTRIBUTES = All
	}

	/// <summary>
	/// A SELECT on the table of one entity type.
	/// </summary>
	public class Query
	{
		private readonly Type type;
		private readonly Condition condition = new Condition();
		private readonly List<string> attributes = new List<string>();
		private readonly List<string> orders = new List<string>();

		public Query(Type type)
		{
			this.type = type;
		}

		/// <summary>At most this many rows; 0 means no limit.</summary>
		public int Top { get; set; }

		public void AddAttribute(string attributeName)
		{
			attributes.Add(attributeName);
		}

		public void AddAttribute(AttributeType attributeType)
		{
			attributes.Add("*");
		}

		public Condition GetQueryCondition()
		{
			return condition;
		}

		public void OrderBy(string attributeName, bool ascending)
		{
			orders.Add(attributeName + (ascending ? " ASC" : " DESC"));
		}

		public void SelectCount(string attributeName, string alias)
		{
			attributes.Add("COUNT(" + attributeName + ") AS \"" + alias + "\"");
		}

		/// <summary>The first value of the first row; a count comes back as an Int32.</summary>
		public object ExecuteScalar()
		{
			List<object> values = new List<object>();
			object value = Db.Run(Sql(values), values, cmd => cmd.ExecuteScalar());
			return value is long ? Convert.ToInt32(value) : value;
		}

		/// <summary>The rows found, each column typed as the entity's property of that name.</summary>
		public DataTable Execute()
		{
			List<object> values = new List<object>();
			return Db.Run(Sql(values), values, cmd =>
			{
				DataTable table = new DataTable(type.Name);
				using (IDataReader reader = cmd.ExecuteReader())
				{
					for (int i = 0; i < reader.FieldCount; i++)
					{
						PropertyInfo property = type.GetProperty(reader.GetName(i));
						table.Columns.Add(reader.GetName(i), property == null ? reader.GetFieldType(i) : property.PropertyType);
					}
					while (reader.Read())
					{
						object[] row = new object[reader.FieldCount];
						for (int i = 0; i < row.Length; i++)
							row[i] = reader.IsDBNull(i) ? DBNull.Value
								: Convert.ChangeType(reader.GetValue(i), table.Columns[i].DataType, CultureInfo.InvariantCulture);
						table.Rows.Add(row);
					}
				}
				return table;
			});
		}

		/// <summary>Every row as an entity of the query's type, with IsPersistent true.</summary>
		internal EntityContainer Entities()
		{
			EntityContainer found = new EntityContainer();
			DataTable table = Execute();
			foreach (DataRow row in table.Rows)
			{
				EntityObject entity = (EntityObject)Activator.CreateInstance(type);
				foreach (DataColumn column in table.Columns)
					if (row[column] != DBNull.Value)
						type.GetProperty(column.ColumnName).SetValue(entity, row[column]);
				entity.IsPersistent = true;
				found.Add(entity);
			}
			return found;
		}

		private string Sql(List<object> values)
		{
			string columns = attributes.Count == 0 || attributes.Contains("*") ? "*" : string.Join(", ", attributes);
			string sql = "SELECT " + columns + " FROM " + type.Name + condition.Where(values);
			if (orders.Count > 0)
				sql += " ORDER BY " + string.Join(", ", orders);
			if (Top > 0)
				sql += " LIMIT " + Db.Param(values, Top);
			return sql;
		}
	}
}
