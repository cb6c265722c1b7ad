/*
 * Holds one administrator record as an EntityObject and pairs it with AdminEntityAction, a static
 * helper that saves one record, loads one by AdminId, or loads every record as an EntityContainer
 * or a DataTable through RetrieveCriteria. Callers fill in the properties and then pass the object
 * to Save. A lookup by key works by setting AdminId on a fresh object before Retrieve is called on
 * it.
 */
using System;
using System.Data;
using PersistenceLayer;


namespace EvroRen.Model
{
	/// <summary>
	/// 管理员表
	/// </summary>
	[Serializable()]
	public class AdminEntity : EntityObject {

		#region 构造函数

		public AdminEntity()
		{
		}

		#endregion 构造函数

		#region 属性

		public int AdminId
		{
			get{return m_AdminId;}
			set{m_AdminId = value;}
		}

		public string AdminName
		{
			get{return m_AdminName;}
			set{m_AdminName = value;}
		}

		public string AdminPwd
		{
			get{return m_AdminPwd;}
			set{m_AdminPwd = value;}
		}

		public string AdminLoginIp
		{
			get{return m_AdminLoginIp;}
			set{m_AdminLoginIp = value;}
		}

		public DateTime AdminLoginDate
		{
			get{return m_AdminLoginDate;}
			set{m_AdminLoginDate = value;}
		}

		#endregion 属性

		#region Public Constants

		/// <summary>
		/// Each constant spells its property's name exactly, so renaming a property means changing
		/// the matching string too.
		/// </summary>
		public const string __ADMINID = "AdminId";
		public const string __ADMINNAME = "AdminName";
		public const string __ADMINPWD = "AdminPwd";
		public const string __ADMINLOGINIP = "AdminLoginIp";
		public const string __ADMINLOGINDATE = "AdminLoginDate";

		#endregion

		#region Private Variables

		private int m_AdminId;
		private string m_AdminName;
		private string m_AdminPwd;
		private string m_AdminLoginIp;
		/// <summary>
		/// DateTime.MinValue is the value a DateTime gets by default, so a new object reads it
		/// until a login date is assigned.
		/// </summary>
		private DateTime m_AdminLoginDate = DateTime.MinValue;

		#endregion

	}

	public abstract class AdminEntityAction {

		private AdminEntityAction()
		{
		}

		public static void Save(AdminEntity obj)
		{
			if( obj != null ) obj.Save();
		}

		/// <summary>Retrieves and returns a AdminEntity object that matches the specified AdminId.</summary>
		public static AdminEntity RetrieveAAdminEntity(int AdminId)
		{
			AdminEntity obj = new AdminEntity();
			obj.AdminId = AdminId;
			obj.Retrieve();
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}

		///<summary>Retrieves and returns all AdminEntity objects in a collection</summary>
		public static EntityContainer RetrieveAdminEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(AdminEntity));
			return criteria.AsEntityContainer();
		}

		public static DataTable GetAdminEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(AdminEntity));
			return criteria.AsDataTable();
		}

	}

}
