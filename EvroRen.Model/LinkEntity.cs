/*
 * Holds one link record as an EntityObject, with name, URL, L_Infor, logo, date, two flags and an
 * order number, and offers LinkEntityAction for saving and loading it. Save ignores null.
 * RetrieveALinkEntity sets L_Id on a fresh object, calls Retrieve, and returns the object only if
 * IsPersistent is true. RetrieveLinkEntity and GetLinkEntity fetch every record through a
 * RetrieveCriteria with no conditions added.
 */
using System;
using System.Data;
using PersistenceLayer;


namespace EvroRen.Model
{
	/// <summary>
	/// 友情链接
	/// </summary>
	[Serializable()]
	public class LinkEntity : EntityObject {

		#region 构造函数

		public LinkEntity()
		{
		}

		#endregion 构造函数

		#region 属性

		public int L_Id
		{
			get{return m_L_Id;}
			set{m_L_Id = value;}
		}

		public string L_Name
		{
			get{return m_L_Name;}
			set{m_L_Name = value;}
		}

		public string L_Url
		{
			get{return m_L_Url;}
			set{m_L_Url = value;}
		}

		public string L_Infor
		{
			get{return m_L_Infor;}
			set{m_L_Infor = value;}
		}

		public string L_Logo
		{
			get{return m_L_Logo;}
			set{m_L_Logo = value;}
		}

		public DateTime L_Date
		{
			get{return m_L_Date;}
			set{m_L_Date = value;}
		}

		/// <summary>
		/// Both bool flags start false on a new object, so unless they are set before Save, Save
		/// receives false for both.
		/// </summary>
		public bool L_InIndex
		{
			get{return m_L_InIndex;}
			set{m_L_InIndex = value;}
		}

		public bool L_Passed
		{
			get{return m_L_Passed;}
			set{m_L_Passed = value;}
		}

		public int L_OrderId
		{
			get{return m_L_OrderId;}
			set{m_L_OrderId = value;}
		}

		#endregion 属性

		#region Public Constants

		public const string __L_ID = "L_Id";
		public const string __L_NAME = "L_Name";
		public const string __L_URL = "L_Url";
		public const string __L_INFOR = "L_Infor";
		public const string __L_LOGO = "L_Logo";
		public const string __L_DATE = "L_Date";
		public const string __L_ININDEX = "L_InIndex";
		public const string __L_PASSED = "L_Passed";
		public const string __L_ORDERID = "L_OrderId";

		#endregion

		#region Private Variables

		private int m_L_Id;
		private string m_L_Name;
		private string m_L_Url;
		private string m_L_Infor;
		private string m_L_Logo;
		private DateTime m_L_Date = DateTime.MinValue;
		private bool m_L_InIndex;
		private bool m_L_Passed;
		private int m_L_OrderId;

		#endregion

	}

	public abstract class LinkEntityAction {

		private LinkEntityAction()
		{
		}

		public static void Save(LinkEntity obj)
		{
			// A null argument is skipped without an exception, and nothing is saved.
			if( obj != null ) obj.Save();
		}

		/// <summary>Retrieves and returns a LinkEntity object that matches the specified L_Id.</summary>
		public static LinkEntity RetrieveALinkEntity(int L_Id)
		{
			LinkEntity obj = new LinkEntity();
			obj.L_Id = L_Id;
			obj.Retrieve();
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}

		///<summary>Retrieves and returns all LinkEntity objects in a collection</summary>
		public static EntityContainer RetrieveLinkEntity()
		{
			// No condition is added to the criteria, so the request covers the whole type rather
			// than a filtered subset.
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(LinkEntity));
			return criteria.AsEntityContainer();
		}

		public static DataTable GetLinkEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(LinkEntity));
			return criteria.AsDataTable();
		}

	}
}
