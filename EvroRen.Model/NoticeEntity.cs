/*
 * Holds one notice record as an EntityObject, with title, content, author name and id, an add date
 * and an end date. NoticeEntityAction saves one notice, loads one by N_Id, or loads all of them.
 */
using System;
using System.Data;
using PersistenceLayer;


namespace EvroRen.Model
{
	/// <summary>
	/// 公告表
	/// </summary>
	[Serializable()]
	public class NoticeEntity : EntityObject {

		#region 构造函数

		public NoticeEntity()
		{
		}

		#endregion 构造函数

		#region 属性

		public int N_Id
		{
			get{return m_N_Id;}
			set{m_N_Id = value;}
		}

		public string N_Title
		{
			get{return m_N_Title;}
			set{m_N_Title = value;}
		}

		public string N_Content
		{
			get{return m_N_Content;}
			set{m_N_Content = value;}
		}

		public string N_UserName
		{
			get{return m_N_UserName;}
			set{m_N_UserName = value;}
		}

		public int N_UserId
		{
			get{return m_N_UserId;}
			set{m_N_UserId = value;}
		}

		/// <summary>
		/// Both dates start at DateTime.MinValue, the DateTime default, and nothing here keeps
		/// N_EndDate at or after N_AddDate.
		/// </summary>
		public DateTime N_AddDate
		{
			get{return m_N_AddDate;}
			set{m_N_AddDate = value;}
		}

		public DateTime N_EndDate
		{
			get{return m_N_EndDate;}
			set{m_N_EndDate = value;}
		}

		#endregion 属性

		#region Public Constants

		public const string __N_ID = "N_Id";
		public const string __N_TITLE = "N_Title";
		public const string __N_CONTENT = "N_Content";
		public const string __N_USERNAME = "N_UserName";
		public const string __N_USERID = "N_UserId";
		public const string __N_ADDDATE = "N_AddDate";
		public const string __N_ENDDATE = "N_EndDate";

		#endregion

		#region Private Variables

		private int m_N_Id;
		private string m_N_Title;
		private string m_N_Content;
		private string m_N_UserName;
		private int m_N_UserId;
		private DateTime m_N_AddDate = DateTime.MinValue;
		private DateTime m_N_EndDate = DateTime.MinValue;

		#endregion

	}

	public abstract class NoticeEntityAction {

		private NoticeEntityAction()
		{
		}

		/// <summary>
		/// Save does nothing for a null notice; for a non-null one it hands the work entirely to
		/// the object's own Save.
		/// </summary>
		public static void Save(NoticeEntity obj)
		{
			if( obj != null ) obj.Save();
		}

		/// <summary>Retrieves and returns a NoticeEntity object that matches the specified N_Id.</summary>
		public static NoticeEntity RetrieveANoticeEntity(int N_Id)
		{
			NoticeEntity obj = new NoticeEntity();
			obj.N_Id = N_Id;
			obj.Retrieve();
			// When the lookup finds nothing persistent, this method returns null instead of the
			// unloaded object, so callers must test the result before reading N_Title or other
			// fields.
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}

		///<summary>Retrieves and returns all NoticeEntity objects in a collection</summary>
		public static EntityContainer RetrieveNoticeEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(NoticeEntity));
			return criteria.AsEntityContainer();
		}

		/// <summary>
		/// Returns the same rows as RetrieveNoticeEntity but as a DataTable, which suits binding
		/// directly to data controls.
		/// </summary>
		public static DataTable GetNoticeEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(NoticeEntity));
			return criteria.AsDataTable();
		}

	}
}
