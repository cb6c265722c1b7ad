// Replacement of the PersistenceLayer library, made for this project: it stores into SQLite.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace PersistenceLayer
{
	/// <summary>
	/// Base of every entity: one object is one row of the table named after its class.
	/// </summary>
	[Serializable]
	public abstract class EntityObject
	{
		/// <summary>True once the object is known to stand as a row in the database.</summary>
		public bool IsPersistent { get; internal set; }

		/// <summary>Loads the row whose key is the one set; IsPersistent tells whether there is one.</summary>
		public void Retrieve()
		{
			PropertyInfo[] columns = Db.Columns(GetType());
			RetrieveCriteria criteria = new RetrieveCriteria(GetType());
			criteria.GetNewCondition().AddEqualTo(columns[0].Name, columns[0].GetValue(this));
			EntityObject found = criteria.AsEntity();
			IsPersistent = found != null;
			if (IsPersistent)
				foreach (PropertyInfo column in columns)
					column.SetValue(this, column.GetValue(found));
		}

		/// <summary>Inserts a new row, and writes its key back, or updates the row by its key.</summary>
		public void Save()
		{
			PropertyInfo[] columns = Db.Columns(GetType());
			if (IsPersistent)
			{
				UpdateCriteria update = new UpdateCriteria(GetType());
				for (int i = 1; i < columns.Length; i++)
					update.AddAttributeForUpdate(columns[i].Name, columns[i].GetValue(this));
				update.GetNewCondition().AddEqualTo(columns[0].Name, columns[0].GetValue(this));
				update.Perform();
				return;
			}
			List<object> values = new List<object>();
			List<string> names = new List<string>();
			List<string> parameters = new List<string>();
			for (int i = 1; i < columns.Length; i++)
			{
				names.Add(columns[i].Name);
				parameters.Add(Db.Param(values, columns[i].GetValue(this)));
			}
			string sql = "INSERT INTO " + GetType().Name + " (" + string.Join(", ", names) + ") VALUES ("
				+ string.Join(", ", parameters) + "); SELECT last_insert_rowid()";
			columns[0].SetValue(this, Convert.ToInt32(Db.Run(sql, values, cmd => cmd.ExecuteScalar())));
			IsPersistent = true;
		}

		/// <summary>Deletes the row with this object's key.</summary>
		public void Delete()
		{
			PropertyInfo key = Db.Columns(GetType())[0];
			DeleteCriteria criteria = new DeleteCriteria(GetType());
			criteria.GetNewCondition().AddEqualTo(key.Name, key.GetValue(this));
			criteria.Perform();
			IsPersistent = false;
		}
	}
}
