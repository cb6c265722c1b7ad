/*
 * Holds one album record as an EntityObject, keeping the singer and class ids alongside their
 * names, plus a top flag and a hit count. AlbumEntityAction wraps the persistence calls. Save
 * passes a non-null object to the object's own Save, and RetrieveAAlbumEntity loads one album by
 * A_Id. The two list methods return every record, either as an EntityContainer or as a DataTable.
 */
using System;
using System.Data;
using PersistenceLayer;


namespace EvroRen.Model
{
	/// <summary>
	/// 专辑表
	/// </summary>
	[Serializable()]
	public class AlbumEntity : EntityObject {

		#region 构造函数

		public AlbumEntity()
		{
		}

		#endregion 构造函数

		#region 属性

		public int A_Id
		{
			get{return m_A_Id;}
			set{m_A_Id = value;}
		}

		public string A_Name
		{
			get{return m_A_Name;}
			set{m_A_Name = value;}
		}

		public int A_SingerId
		{
			get{return m_A_SingerId;}
			set{m_A_SingerId = value;}
		}

		public string A_SingerName
		{
			get{return m_A_SingerName;}
			set{m_A_SingerName = value;}
		}

		public int A_ClassId
		{
			get{return m_A_ClassId;}
			set{m_A_ClassId = value;}
		}

		public string A_ClassName
		{
			get{return m_A_ClassName;}
			set{m_A_ClassName = value;}
		}

		public DateTime A_Date
		{
			get{return m_A_Date;}
			set{m_A_Date = value;}
		}

		public string A_Company
		{
			get{return m_A_Company;}
			set{m_A_Company = value;}
		}

		public string A_Language
		{
			get{return m_A_Language;}
			set{m_A_Language = value;}
		}

		public string A_Intro
		{
			get{return m_A_Intro;}
			set{m_A_Intro = value;}
		}

		public string A_Pic
		{
			get{return m_A_Pic;}
			set{m_A_Pic = value;}
		}

		public bool A_Top
		{
			get{return m_A_Top;}
			set{m_A_Top = value;}
		}

		public int A_Hits
		{
			get{return m_A_Hits;}
			set{m_A_Hits = value;}
		}

		#endregion 属性

		#region Public Constants

		/// <summary>
		/// The strings match the property names exactly; a renamed property needs its constant
		/// changed with it.
		/// </summary>
		public const string __A_ID = "A_Id";
		public const string __A_NAME = "A_Name";
		public const string __A_SINGERID = "A_SingerId";
		public const string __A_SINGERNAME = "A_SingerName";
		public const string __A_CLASSID = "A_ClassId";
		public const string __A_CLASSNAME = "A_ClassName";
		public const string __A_DATE = "A_Date";
		public const string __A_COMPANY = "A_Company";
		public const string __A_LANGUAGE = "A_Language";
		public const string __A_INTRO = "A_Intro";
		public const string __A_PIC = "A_Pic";
		public const string __A_TOP = "A_Top";
		public const string __A_HITS = "A_Hits";

		#endregion

		#region Private Variables

		private int m_A_Id;
		private string m_A_Name;
		private int m_A_SingerId;
		private string m_A_SingerName;
		private int m_A_ClassId;
		private string m_A_ClassName;
		/// <summary>
		/// DateTime.MinValue equals the default DateTime, so an album without an assigned date
		/// reads that value.
		/// </summary>
		private DateTime m_A_Date = DateTime.MinValue;
		private string m_A_Company;
		private string m_A_Language;
		private string m_A_Intro;
		private string m_A_Pic;
		private bool m_A_Top;
		private int m_A_Hits;

		#endregion

	}

	public abstract class AlbumEntityAction {

		/// <summary>
		/// A private constructor on an abstract class means the type can be neither created nor
		/// subclassed from outside, so it serves only as a holder for the static methods below.
		/// </summary>
		private AlbumEntityAction()
		{
		}

		public static void Save(AlbumEntity obj)
		{
			if( obj != null ) obj.Save();
		}

		/// <summary>Retrieves and returns a AlbumEntity object that matches the specified A_Id.</summary>
		public static AlbumEntity RetrieveAAlbumEntity(int A_Id)
		{
			// The key is set first because Retrieve runs on this same object; if IsPersistent is
			// still false afterwards, null comes back. For example, RetrieveAAlbumEntity(5) gives
			// either the album with A_Id 5 or null.
			AlbumEntity obj = new AlbumEntity();
			obj.A_Id = A_Id;
			obj.Retrieve();
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}

		///<summary>Retrieves and returns all AlbumEntity objects in a collection</summary>
		public static EntityContainer RetrieveAlbumEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(AlbumEntity));
			return criteria.AsEntityContainer();
		}

		public static DataTable GetAlbumEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(AlbumEntity));
			return criteria.AsDataTable();
		}

	}
}
