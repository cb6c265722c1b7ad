using System.Data;
using PersistenceLayer;

namespace EvroRen.Model
{
	//---------------------------------------------------------------------
	// File: _VoteEntityAction.cs
	//
	// Summary: This file contains VoteEntityAction implementation.
	//
	//---------------------------------------------------------------------

	#region VoteEntityAction

	/// <summary>
	/// This is an abstract class includes methods regarding the VoteEntity
	/// </summary>
	public abstract class VoteEntityAction
	{
		#region Private Ctor

		/// <summary>
		///	Private constructor.
		/// </summary>
		private VoteEntityAction()
		{
		}
		#endregion

		#region Save
	
		#region Save a single VoteEntity to Database

		/// <summary>
		/// This is a method to persist a VoteEntity
		/// Save a single VoteEntity to Database.
		/// </summary>
		/// <param name="obj">VoteEntity object</param>
		public static void Save(VoteEntity obj)
		{
			// A null argument is ignored silently, so callers get no error and nothing is written.
			if (obj != null)
				obj.Save();
		}
		#endregion

		#endregion

		#region Retrieve
		
		#region RetrieveAVoteEntity

		/// <summary>
		/// This is a static to retrieve a VoteEntity by a given ID.
		/// </summary>
		public static VoteEntity RetrieveAVoteEntity(int V_Id)
		{	
			VoteEntity obj = new VoteEntity();
			obj.V_Id = V_Id;
			// Retrieve looks up the row by the V_Id set just above; other fields are not used as
			// filters.
			obj.Retrieve();
			// A missing id yields null instead of a VoteEntity with default fields.
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}
		#endregion

		
		#region RetrieveVoteEntity

		/// <summary>
		/// This is a static method to retrieve all type of VoteEntity.
		/// </summary>
		public static EntityContainer RetrieveVoteEntity()
		{
			// With no conditions, this returns every VoteEntity row as objects.
			RetrieveCriteria criteria = new RetrieveCriteria(typeof (VoteEntity));
			return criteria.AsEntityContainer();
		}
		#endregion

		#region GetVoteEntity

		/// <summary>
		/// This is a static method to retrieve all type of VoteEntity.
		/// </summary>
		public static DataTable GetVoteEntity()
		{
			// Same unfiltered query as RetrieveVoteEntity, returned as a DataTable for binding.
			RetrieveCriteria criteria = new RetrieveCriteria(typeof (VoteEntity));
			return criteria.AsDataTable();
		}
		#endregion

		#endregion
	}
	#endregion //VoteEntityAction
}
