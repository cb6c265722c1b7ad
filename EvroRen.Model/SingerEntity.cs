/*
 * Holds one singer record as an EntityObject, with name, class id and class name, S_Letter, intro,
 * photo, a top flag and a hit count. SingerEntityAction saves one singer, loads one by S_Id, or
 * loads all singers as an EntityContainer or a DataTable.
 */
using System;
using System.Data;
using PersistenceLayer;


namespace EvroRen.Model
{
	/// <summary>
	/// 歌手
	/// </summary>
	[Serializable()]
	public class SingerEntity : EntityObject {

		#region 构造函数

		public SingerEntity()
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

		public string S_ClassName
		{
			get{return m_S_ClassName;}
			set{m_S_ClassName = value;}
		}

		public int S_ClassId
		{
			get{return m_S_ClassId;}
			set{m_S_ClassId = value;}
		}

		public string S_Letter
		{
			get{return m_S_Letter;}
			set{m_S_Letter = value;}
		}

		public string S_Intro
		{
			get{return m_S_Intro;}
			set{m_S_Intro = value;}
		}

		public string S_Photo
		{
			get{return m_S_Photo;}
			set{m_S_Photo = value;}
		}

		public bool S_Top
		{
			get{return m_S_Top;}
			set{m_S_Top = value;}
		}

		public int S_Hits
		{
			get{return m_S_Hits;}
			set{m_S_Hits = value;}
		}

		#endregion 属性

		#region Public Constants

		/// <summary>
		/// __S_ID and __S_NAME have the same text as the StyleEntity constants of the same names,
		/// so the string alone does not say which type it belongs to.
		/// </summary>
		public const string __S_ID = "S_Id";
		public const string __S_NAME = "S_Name";
		public const string __S_CLASSNAME = "S_ClassName";
		public const string __S_CLASSID = "S_ClassId";
		public const string __S_LETTER = "S_Letter";
		public const string __S_INTRO = "S_Intro";
		public const string __S_PHOTO = "S_Photo";
		public const string __S_TOP = "S_Top";
		public const string __S_HITS = "S_Hits";

		#endregion

		#region Private Variables

		private int m_S_Id;
		private string m_S_Name;
		private string m_S_ClassName;
		private int m_S_ClassId;
		private string m_S_Letter;
		private string m_S_Intro;
		private string m_S_Photo;
		/// <summary>
		/// m_S_Top and m_S_Hits start at false and 0, so a newly created singer is neither marked
		/// top nor counted until these are set.
		/// </summary>
		private bool m_S_Top;
		private int m_S_Hits;

		#endregion

	}

	public abstract class SingerEntityAction {

		private SingerEntityAction()
		{
		}

		public static void Save(SingerEntity obj)
		{
			if( obj != null ) obj.Save();
		}

		/// <summary>Retrieves and returns a SingerEntity object that matches the specified S_Id.</summary>
		public static SingerEntity RetrieveASingerEntity(int S_Id)
		{
			// RetrieveASingerEntity(3) creates an empty object, sets S_Id to 3, calls Retrieve,
			// and returns the object only if IsPersistent became true; otherwise it returns null.
			SingerEntity obj = new SingerEntity();
			obj.S_Id = S_Id;
			obj.Retrieve();
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}

		///<summary>Retrieves and returns all SingerEntity objects in a collection</summary>
		public static EntityContainer RetrieveSingerEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(SingerEntity));
			return criteria.AsEntityContainer();
		}

		public static DataTable GetSingerEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(SingerEntity));
			return criteria.AsDataTable();
		}

	}
}
