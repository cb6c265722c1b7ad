/*
 * Holds one style record (an id, a name, a path and an S_Using flag) as an EntityObject, and
 * StyleEntityAction saves one style, loads one by S_Id, or loads all styles.
 */
using System;
using System.Data;
using PersistenceLayer;


namespace EvroRen.Model
{
	[Serializable()]
	public class StyleEntity : EntityObject {

		#region 构造函数

		public StyleEntity()
		{
		}

		#endregion 构造函数

		#region 属性

		public int S_Id
		{
			get{return m_S_Id;}
			set{m_S_Id = value;}
		}

		public string S_Name
		{
			get{return m_S_Name;}
			set{m_S_Name = value;}
		}

		public string S_Path
		{
			get{return m_S_Path;}
			set{m_S_Path = value;}
		}

		/// <summary>
		/// S_Using is a per-record flag, and nothing here stops several styles from having it true
		/// at once, so any rule allowing only one active style lies with the caller.
		/// </summary>
		public bool S_Using
		{
			get{return m_S_Using;}
			set{m_S_Using = value;}
		}

		#endregion 属性

		#region Public Constants

		public const string __S_ID = "S_Id";
		public const string __S_NAME = "S_Name";
		public const string __S_PATH = "S_Path";
		public const string __S_USING = "S_Using";

		#endregion

		#region Private Variables

		private int m_S_Id;
		private string m_S_Name;
		private string m_S_Path;
		private bool m_S_Using;

		#endregion

	}

	public abstract class StyleEntityAction {

		private StyleEntityAction()
		{
		}

		public static void Save(StyleEntity obj)
		{
			if( obj != null ) obj.Save();
		}

		/// <summary>Retrieves and returns a StyleEntity object that matches the specified S_Id.</summary>
		public static StyleEntity RetrieveAStyleEntity(int S_Id)
		{
			StyleEntity obj = new StyleEntity();
			obj.S_Id = S_Id;
			obj.Retrieve();
			// Returns null unless Retrieve left IsPersistent true.
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}

		///<summary>Retrieves and returns all StyleEntity objects in a collection</summary>
		public static EntityContainer RetrieveStyleEntity()
		{
			// Fetches every style with no condition, so finding the one with S_Using true means
			// scanning the result.
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(StyleEntity));
			return criteria.AsEntityContainer();
		}

		public static DataTable GetStyleEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(StyleEntity));
			return criteria.AsDataTable();
		}

	}
}
