/*
 * Holds one music track as an EntityObject, linking it to a singer, a class and an album by id
 * while also keeping each of their names, plus M_Word, a top flag, a hit count and two URL
 * strings. MusicEntityAction supplies the persistence entry points. Save skips null, and
 * RetrieveAMusicEntity loads by M_Id and returns null when Retrieve leaves IsPersistent false. The
 * two list methods return all tracks.
 */
using System;
using System.Data;
using PersistenceLayer;


namespace EvroRen.Model
{
	/// <summary>
	/// 音乐
	/// </summary>
	[Serializable()]
	public class MusicEntity : EntityObject {

		#region 构造函数

		public MusicEntity()
		{
		}

		#endregion 构造函数

		#region 属性

		public int M_Id
		{
			get{return m_M_Id;}
			set{m_M_Id = value;}
		}

		public string M_Name
		{
			get{return m_M_Name;}
			set{m_M_Name = value;}
		}

		public int M_SingerId
		{
			get{return m_M_SingerId;}
			set{m_M_SingerId = value;}
		}

		public string M_SingerName
		{
			get{return m_M_SingerName;}
			set{m_M_SingerName = value;}
		}

		public int M_ClassId
		{
			get{return m_M_ClassId;}
			set{m_M_ClassId = value;}
		}

		public string M_ClassName
		{
			get{return m_M_ClassName;}
			set{m_M_ClassName = value;}
		}

		/// <summary>
		/// M_AlbumId and M_AlbumName are set independently, and nothing here keeps the name in step
		/// with the album the id refers to.
		/// </summary>
		public int M_AlbumId
		{
			get{return m_M_AlbumId;}
			set{m_M_AlbumId = value;}
		}

		public string M_AlbumName
		{
			get{return m_M_AlbumName;}
			set{m_M_AlbumName = value;}
		}

		public string M_Word
		{
			get{return m_M_Word;}
			set{m_M_Word = value;}
		}

		public bool M_Top
		{
			get{return m_M_Top;}
			set{m_M_Top = value;}
		}

		/// <summary>
		/// M_Hits is a plain int with no increment logic in this type; counting a hit means setting
		/// the new value and saving the object.
		/// </summary>
		public int M_Hits
		{
			get{return m_M_Hits;}
			set{m_M_Hits = value;}
		}

		public string M_Url1
		{
			get{return m_M_Url1;}
			set{m_M_Url1 = value;}
		}

		public string M_Url2
		{
			get{return m_M_Url2;}
			set{m_M_Url2 = value;}
		}

		#endregion 属性

		#region Public Constants

		/// <summary>
		/// The constants equal the property names exactly, and __M_ID has the same text as
		/// MessageEntity.__M_ID, so the string alone cannot tell the two types apart.
		/// </summary>
		public const string __M_ID = "M_Id";
		public const string __M_NAME = "M_Name";
		public const string __M_SINGERID = "M_SingerId";
		public const string __M_SINGERNAME = "M_SingerName";
		public const string __M_CLASSID = "M_ClassId";
		public const string __M_CLASSNAME = "M_ClassName";
		public const string __M_ALBUMID = "M_AlbumId";
		public const string __M_ALBUMNAME = "M_AlbumName";
		public const string __M_WORD = "M_Word";
		public const string __M_TOP = "M_Top";
		public const string __M_HITS = "M_Hits";
		public const string __M_URL1 = "M_Url1";
		public const string __M_URL2 = "M_Url2";

		#endregion

		#region Private Variables

		private int m_M_Id;
		private string m_M_Name;
		private int m_M_SingerId;
		private string m_M_SingerName;
		private int m_M_ClassId;
		private string m_M_ClassName;
		private int m_M_AlbumId;
		private string m_M_AlbumName;
		private string m_M_Word;
		private bool m_M_Top;
		private int m_M_Hits;
		private string m_M_Url1;
		private string m_M_Url2;

		#endregion

	}

	public abstract class MusicEntityAction {

		private MusicEntityAction()
		{
		}

		public static void Save(MusicEntity obj)
		{
			if( obj != null ) obj.Save();
		}

		/// <summary>Retrieves and returns a MusicEntity object that matches the specified M_Id.</summary>
		public static MusicEntity RetrieveAMusicEntity(int M_Id)
		{
			// Each lookup uses a fresh object, so repeated calls never share state, and the key
			// must be set before Retrieve.
			MusicEntity obj = new MusicEntity();
			obj.M_Id = M_Id;
			obj.Retrieve();
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}

		///<summary>Retrieves and returns all MusicEntity objects in a collection</summary>
		public static EntityContainer RetrieveMusicEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(MusicEntity));
			return criteria.AsEntityContainer();
		}

		public static DataTable GetMusicEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(MusicEntity));
			return criteria.AsDataTable();
		}

	}
}
