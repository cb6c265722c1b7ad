/*
 * Holds one user record as an EntityObject. It carries login name and password strings, contact
 * fields, registration and last-login details, a login counter, level and money values, and three
 * strings U_Music, U_Singer and U_Album. The file declares only this class, so saving and loading
 * go through the EntityObject methods it inherits, such as Save and Retrieve.
 */
using System;
using PersistenceLayer;


namespace EvroRen.Model
{
	/// <summary>
	/// Serializable covers every private field, including m_U_Pwd, so a serialized user carries the
	/// password string with it.
	/// </summary>
	[Serializable()]
	public class UserEntity : EntityObject {

		#region 构造函数

		public UserEntity()
		{
		}

		#endregion 构造函数

		#region 属性

		public int U_Id
		{
			get{return m_U_Id;}
			set{m_U_Id = value;}
		}

		public string U_Name
		{
			get{return m_U_Name;}
			set{m_U_Name = value;}
		}

		public string U_Pwd
		{
			get{return m_U_Pwd;}
			set{m_U_Pwd = value;}
		}

		public string U_Email
		{
			get{return m_U_Email;}
			set{m_U_Email = value;}
		}

		public bool U_Sex
		{
			get{return m_U_Sex;}
			set{m_U_Sex = value;}
		}

		public string U_QQ
		{
			get{return m_U_QQ;}
			set{m_U_QQ = value;}
		}

		public string U_Photo
		{
			get{return m_U_Photo;}
			set{m_U_Photo = value;}
		}

		public string U_Infor
		{
			get{return m_U_Infor;}
			set{m_U_Infor = value;}
		}

		public DateTime U_RegDate
		{
			get{return m_U_RegDate;}
			set{m_U_RegDate = value;}
		}

		public string U_LoginIp
		{
			get{return m_U_LoginIp;}
			set{m_U_LoginIp = value;}
		}

		public DateTime U_LoginDate
		{
			get{return m_U_LoginDate;}
			set{m_U_LoginDate = value;}
		}

		/// <summary>
		/// U_LoginTimes is a plain int, so counting a login means reading it, adding one and
		/// saving; for example, 4 becomes 5.
		/// </summary>
		public int U_LoginTimes
		{
			get{return m_U_LoginTimes;}
			set{m_U_LoginTimes = value;}
		}

		public string U_Level
		{
			get{return m_U_Level;}
			set{m_U_Level = value;}
		}

		/// <summary>
		/// U_Money is an int while SiteEntity.SiteAddMoney is a string, so combining the two needs
		/// a parse in the caller.
		/// </summary>
		public int U_Money
		{
			get{return m_U_Money;}
			set{m_U_Money = value;}
		}

		public string U_Music
		{
			get{return m_U_Music;}
			set{m_U_Music = value;}
		}

		public string U_Singer
		{
			get{return m_U_Singer;}
			set{m_U_Singer = value;}
		}

		public string U_Album
		{
			get{return m_U_Album;}
			set{m_U_Album = value;}
		}

		#endregion 属性

		#region Public Constants

		public const string __U_ID = "U_Id";
		public const string __U_NAME = "U_Name";
		public const string __U_PWD = "U_Pwd";
		public const string __U_EMAIL = "U_Email";
		public const string __U_SEX = "U_Sex";
		public const string __U_QQ = "U_QQ";
		public const string __U_PHOTO = "U_Photo";
		public const string __U_INFOR = "U_Infor";
		public const string __U_REGDATE = "U_RegDate";
		public const string __U_LOGINIP = "U_LoginIp";
		public const string __U_LOGINDATE = "U_LoginDate";
		public const string __U_LOGINTIMES = "U_LoginTimes";
		public const string __U_LEVEL = "U_Level";
		public const string __U_MONEY = "U_Money";
		public const string __U_MUSIC = "U_Music";
		public const string __U_SINGER = "U_Singer";
		public const string __U_ALBUM = "U_Album";

		#endregion

		#region Private Variables

		private int m_U_Id;
		private string m_U_Name;
		private string m_U_Pwd;
		private string m_U_Email;
		private bool m_U_Sex;
		private string m_U_QQ;
		private string m_U_Photo;
		private string m_U_Infor;
		/// <summary>
		/// Both DateTime fields start at DateTime.MinValue, the DateTime default, until a
		/// registration or login date is assigned.
		/// </summary>
		private DateTime m_U_RegDate = DateTime.MinValue;
		private string m_U_LoginIp;
		private DateTime m_U_LoginDate = DateTime.MinValue;
		private int m_U_LoginTimes;
		private string m_U_Level;
		private int m_U_Money;
		private string m_U_Music;
		private string m_U_Singer;
		private string m_U_Album;

		#endregion

	}

}
