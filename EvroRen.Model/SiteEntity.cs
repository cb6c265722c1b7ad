/*
 * Holds the site settings record as an EntityObject. It has text values such as name, intro, key,
 * level and paths, and int values such as counts, list size, and picture and link dimensions.
 * SiteEntityAction loads the record by SiteId through RetrieveASiteEntity, writes it back with
 * Save, and can also return every settings row as an EntityContainer or a DataTable. To change a
 * setting, a caller loads the record, edits the property, and passes the same object to Save.
 */
using System;
using System.Data;
using PersistenceLayer;


namespace EvroRen.Model
{
	/// <summary>
	/// 网站基本参数
	/// </summary>
	[Serializable()]
	public class SiteEntity : EntityObject {

		#region 构造函数

		public SiteEntity()
		{
		}

		#endregion 构造函数

		#region 属性

		public int SiteId
		{
			get{return m_SiteId;}
			set{m_SiteId = value;}
		}

		public string SiteName
		{
			get{return m_SiteName;}
			set{m_SiteName = value;}
		}

		public string SiteIntro
		{
			get{return m_SiteIntro;}
			set{m_SiteIntro = value;}
		}

		public string SiteKey
		{
			get{return m_SiteKey;}
			set{m_SiteKey = value;}
		}

		public string SiteTop
		{
			get{return m_SiteTop;}
			set{m_SiteTop = value;}
		}

		public string SiteRoot
		{
			get{return m_SiteRoot;}
			set{m_SiteRoot = value;}
		}

		/// <summary>
		/// SiteLevel and SiteAddMoney are strings, not numbers, so any arithmetic on them needs
		/// parsing by the caller.
		/// </summary>
		public string SiteLevel
		{
			get{return m_SiteLevel;}
			set{m_SiteLevel = value;}
		}

		public string SiteAddMoney
		{
			get{return m_SiteAddMoney;}
			set{m_SiteAddMoney = value;}
		}

		/// <summary>
		/// The count and size settings are plain ints with no range check, and on a new object each
		/// reads 0 until it is set.
		/// </summary>
		public int SiteMusicNum
		{
			get{return m_SiteMusicNum;}
			set{m_SiteMusicNum = value;}
		}

		public int SiteAlbumNum
		{
			get{return m_SiteAlbumNum;}
			set{m_SiteAlbumNum = value;}
		}

		public int SiteSingerNum
		{
			get{return m_SiteSingerNum;}
			set{m_SiteSingerNum = value;}
		}

		public int SiteUserNum
		{
			get{return m_SiteUserNum;}
			set{m_SiteUserNum = value;}
		}

		public int SiteListNum
		{
			get{return m_SiteListNum;}
			set{m_SiteListNum = value;}
		}

		/// <summary>
		/// SiteAlbumPicWidth, SiteLinkWidth and SiteLinkHeight are stored as bare ints, and this
		/// type does not fix their unit.
		/// </summary>
		public int SiteAlbumPicWidth
		{
			get{return m_SiteAlbumPicWidth;}
			set{m_SiteAlbumPicWidth = value;}
		}

		public string SiteUploadPath
		{
			get{return m_SiteUploadPath;}
			set{m_SiteUploadPath = value;}
		}

		public string SiteMarkPicPath
		{
			get{return m_SiteMarkPicPath;}
			set{m_SiteMarkPicPath = value;}
		}

		public string SiteMarkAlign
		{
			get{return m_SiteMarkAlign;}
			set{m_SiteMarkAlign = value;}
		}

		public int SiteLinkWidth
		{
			get{return m_SiteLinkWidth;}
			set{m_SiteLinkWidth = value;}
		}

		public int SiteLinkHeight
		{
			get{return m_SiteLinkHeight;}
			set{m_SiteLinkHeight = value;}
		}

		#endregion 属性

		#region Public Constants

		/// <summary>
		/// There is one constant per property, each equal to its property's name, so adding a
		/// setting means adding a property, a field and a constant together.
		/// </summary>
		public const string __SITEID = "SiteId";
		public const string __SITENAME = "SiteName";
		public const string __SITEINTRO = "SiteIntro";
		public const string __SITEKEY = "SiteKey";
		public const string __SITETOP = "SiteTop";
		public const string __SITEROOT = "SiteRoot";
		public const string __SITELEVEL = "SiteLevel";
		public const string __SITEADDMONEY = "SiteAddMoney";
		public const string __SITEMUSICNUM = "SiteMusicNum";
		public const string __SITEALBUMNUM = "SiteAlbumNum";
		public const string __SITESINGERNUM = "SiteSingerNum";
		public const string __SITEUSERNUM = "SiteUserNum";
		public const string __SITELISTNUM = "SiteListNum";
		public const string __SITEALBUMPICWIDTH = "SiteAlbumPicWidth";
		public const string __SITEUPLOADPATH = "SiteUploadPath";
		public const string __SITEMARKPICPATH = "SiteMarkPicPath";
		public const string __SITEMARKALIGN = "SiteMarkAlign";
		public const string __SITELINKWIDTH = "SiteLinkWidth";
		public const string __SITELINKHEIGHT = "SiteLinkHeight";

		#endregion

		#region Private Variables

		private int m_SiteId;
		private string m_SiteName;
		private string m_SiteIntro;
		private string m_SiteKey;
		private string m_SiteTop;
		private string m_SiteRoot;
		private string m_SiteLevel;
		private string m_SiteAddMoney;
		private int m_SiteMusicNum;
		private int m_SiteAlbumNum;
		private int m_SiteSingerNum;
		private int m_SiteUserNum;
		private int m_SiteListNum;
		private int m_SiteAlbumPicWidth;
		private string m_SiteUploadPath;
		private string m_SiteMarkPicPath;
		private string m_SiteMarkAlign;
		private int m_SiteLinkWidth;
		private int m_SiteLinkHeight;

		#endregion

	}

	public abstract class SiteEntityAction {

		/// <summary>
		/// The private constructor on an abstract class keeps this a holder for static methods
		/// only.
		/// </summary>
		private SiteEntityAction()
		{
		}

		public static void Save(SiteEntity obj)
		{
			if( obj != null ) obj.Save();
		}

		/// <summary>Retrieves and returns a SiteEntity object that matches the specified SiteId.</summary>
		public static SiteEntity RetrieveASiteEntity(int SiteId)
		{
			// RetrieveASiteEntity(1) returns the record whose SiteId is 1, or null when Retrieve
			// leaves IsPersistent false, so callers reading settings must handle that null.
			SiteEntity obj = new SiteEntity();
			obj.SiteId = SiteId;
			obj.Retrieve();
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}

		///<summary>Retrieves and returns all SiteEntity objects in a collection</summary>
		public static EntityContainer RetrieveSiteEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(SiteEntity));
			return criteria.AsEntityContainer();
		}

		public static DataTable GetSiteEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(SiteEntity));
			return criteria.AsDataTable();
		}

	}
}
