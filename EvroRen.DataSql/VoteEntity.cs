/*
 * Defines a serializable vote record (id, title, items, multiple-choice flag and vote data) on top
 * of the PersistenceLayer EntityObject base, plus a static helper class for loading and saving it.
 * Callers either read every stored vote as a DataTable or EntityContainer through a
 * RetrieveCriteria built on the VoteEntity type, or fetch one vote by V_Id. Saving passes through
 * to the entity's own Save.
 */
using System;
using Microsoft.Win32;
using System.Data;
using System.Data.SqlClient;
using PersistenceLayer;
namespace EvroRen.DataSql
{
    /// <summary>
    /// This object represents the properties and methods of a V.
    /// </summary>
    [Serializable()]
    public class VoteEntity : EntityObject
    {
		#region Fields (5) 

		/// <summary>
		/// Names of the five stored values as strings, spelled the same as the matching properties
		/// below.
		/// </summary>
		public const string __V_ID = "V_Id"; 
		public const string __V_ITEMS = "V_Items"; 
		public const string __V_MULTIPLE = "V_Multiple"; 
		public const string __V_TITLE = "V_Title"; 
		public const string __V_VOTEDATA = "V_VoteData"; 
		private int m_V_Id;
		private string m_V_Items;
		private bool m_V_Multiple;
		private string m_V_Title;
		private string m_V_VoteData;

		#endregion Fields 

		#region Constructors (1) 

		public VoteEntity()
        {

        }

		#endregion Constructors 

		#region Properties (5) 

		public int V_Id
		{
			get { return m_V_Id; }
			set { m_V_Id = value; }
		}

		public string V_Items
		{
			get { return m_V_Items; }
			set { m_V_Items = value; }
		}

		public bool V_Multiple
		{
			get { return m_V_Multiple; }
			set { m_V_Multiple = value; }
		}

		public string V_Title
		{
			get { return m_V_Title; }
			set { m_V_Title = value; }
		}

		public string V_VoteData
		{
			get { return m_V_VoteData; }
			set { m_V_VoteData = value; }
		}

		#endregion Properties 
    }

    /// <summary>
    /// This object represents the factory for creating V objects.
    /// </summary>
    public abstract class VoteEntityAction
    {

		#region Constructors (1) 

		/// <summary>
		/// The private constructor keeps this helper class from being instantiated, so only its
		/// static members are used.
		/// </summary>
		private VoteEntityAction()
        {

        }

		#endregion Constructors 

		#region Methods (4) 

		// Public Methods (4) 

		public static System.Data.DataTable GetVoteEntity()
        {
            RetrieveCriteria criteria = new RetrieveCriteria(typeof(VoteEntity));
            return criteria.AsDataTable();
        }

		/// <summary>
		/// A null argument is silently ignored rather than raising an error.
		/// </summary>
		public static void Save(VoteEntity obj)
        {
            if (obj != null)
                obj.Save();
        }

		/// <summary>
		/// Only V_Id is set before Retrieve, so it is the value the lookup goes by; if the entity
		/// is still not persistent afterwards, null is returned instead of an empty VoteEntity.
		/// </summary>
		public static VoteEntity RetrieveAVoteEntity(int V_Id)
        {
            VoteEntity objEntity = new VoteEntity();

            objEntity.V_Id = V_Id;
            objEntity.Retrieve();

            if (objEntity.IsPersistent)
                return objEntity;
            return null;
        }

		/// <summary>
		/// Uses the same whole-type criteria as GetVoteEntity but returns entity objects instead of
		/// a DataTable.
		/// </summary>
		public static EntityContainer RetrieveVoteEntity()
        {
            RetrieveCriteria criteria = new RetrieveCriteria(typeof(VoteEntity));
            return criteria.AsEntityContainer();
        }

		#endregion Methods 
    }
}
