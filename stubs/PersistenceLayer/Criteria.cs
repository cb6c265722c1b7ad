// Replacement of the PersistenceLayer library, made for this project: it stores into SQLite.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace PersistenceLayer
{
	/// <summary>
	/// The entities that a RetrieveCriteria found.
	/// </summary>
	public class EntityContainer : Collection<EntityObject>
	{
	}

	/// <summary>
	/// Finds the entities of one type whose attributes meet its condition.
	/// </summary>
	public class RetrieveCriteria
	{
		private readonly Query query;

		public RetrieveCriteria(Type type)
		{
			query = new Query(type);
		}

		public Condition GetNewCondition()
		{
			return query.GetQueryCondition();
		}

		/// <summary>The first match, or null when nothing matches.</summary>
		public EntityObject AsEntity()
		{
			EntityContainer found = query.Entities();
			return found.Count == 0 ? null : found[0];
		}

		public EntityContainer AsEntityContainer()
		{
			return query.Entities();
		}

		public DataTable AsDataTable()
		{
			return query.Execute();
		}
	}

	/// <summary>
	/// Deletes the rows of one type whose attributes meet its condition.
	/// </summary>
	public class DeleteCriteria
	{
		private readonly Type type;
		private readonly Condition condition = new Condition();

		public DeleteCriteria(Type type)
		{
			this.type = type;
		}

		public Condition GetNewCondition()
		{
			return condition;
		}

		/// <summary>Returns the number of rows deleted.</summary>
		public int Perform()
		{
			List<object> values = new List<object>();
			string sql = "DELETE FROM " + type.Name + condition.Where(values);
			return Db.Run(sql, values, cmd => cmd.ExecuteNonQuery());
		}
	}

	/// <summary>
	/// Sets attributes of the rows of one type whose attributes meet its condition; a Transaction runs it.
	/// </summary>
	public class UpdateCriteria
	{
		private readonly Type type;
		private readonly Condition condition = new Condition();
		private readonly List<string> sets = new List<string>();
		private readonly List<object> values = new List<object>();

		public UpdateCriteria(Type type)
		{
			this.type = type;
		}

		public Condition GetNewCondition()
		{
			return condition;
		}

		public void AddAttributeForUpdate(string attributeName, object value)
		{
			sets.Add(attributeName + " = " + Db.Param(values, value));
		}

		internal int Perform()
		{
			List<object> parameters = new List<object>(values);
			string sql = "UPDATE " + type.Name + " SET " + string.Join(", ", sets) + condition.Where(parameters);
			return Db.Run(sql, parameters, cmd => cmd.ExecuteNonQuery());
		}
	}

	/// <summary>
	/// Saves, deletes and updates in the order they were added, all or none.
	/// </summary>
	public class Transaction
	{
		private readonly List<Action> work = new List<Action>();

		public void AddSaveObject(EntityObject entity)
		{
			work.Add(entity.Save);
		}

		public void AddDeleteObject(EntityObject entity)
		{
			work.Add(entity.Delete);
		}

		public void AddUpdateCriteria(UpdateCriteria criteria)
		{
			work.Add(() => criteria.Perform());
		}

		public void Process()
		{
			Db.InTransaction(() => work.ForEach(step => step()));
		}
	}
}
