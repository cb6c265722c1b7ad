using System.Data;
using PersistenceLayer;

namespace EvroRen.Model
{
	//---------------------------------------------------------------------
	// File: _UserEntityAction.cs
	//
	// Summary: This file contains UserEntityAction implementation.
	//
	//---------------------------------------------------------------------

	#region UserEntityAction

	/// <summary>
	/// This is an abstract class includes methods regarding the UserEntity
	/// </summary>
	public abstract class UserEntityAction
	{
		#region Private Ctor

		/// <summary>
		///	Private constructor.
		/// </summary>
		private UserEntityAction()
		{
		}
		#endregion

		#region Save
	
		#region Save a single UserEntity to Database

		/// <summary>
		/// This is a method to persist a UserEntity
		/// Save a single UserEntity to Database.
		/// </summary>
		/// <param name="obj">UserEntity object</param>
		public static void Save(UserEntity obj)
		{
			// A null argument is ignored silently, so callers get no error and nothing is written.
			if (obj != null)
				obj.Save();
		}
		#endregion

		#endregion

		#region Retrieve
		
		#region RetrieveAUserEntity

		/// <summary>
		/// This is a static to retrieve a UserEntity by a given ID.
		/// </summary>
		public static UserEntity RetrieveAUserEntity(int U_Id)
		{	
			// Only the key is set before Retrieve, so the lookup goes by U_Id alone.
			UserEntity obj = new UserEntity();
			obj.U_Id = U_Id;
			obj.Retrieve();
			// IsPersistent tells a found row from a missing id; a missing id yields null rather
			// than an empty object.
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}
		#endregion

		
		#region RetrieveUserEntity

		/// <summary>
		/// This is a static method to retrieve all type of UserEntity.
		/// </summary>
		public static EntityContainer RetrieveUserEntity()
		{
			// No conditions are added to the criteria, so every UserEntity row is returned.
			RetrieveCriteria criteria = new RetrieveCriteria(typeof (UserEntity));
			return criteria.AsEntityContainer();
		}
		#endregion

		#region GetUserEntity

		/// <summary>
		/// This is a static method to retrieve all type of UserEntity.
		/// </summary>
		public static DataTable GetUserEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof (UserEntity));
			return criteria.AsDataTable();
		}
		#endregion

		#endregion
	}
	#endregion //UserEntityAction
}
