/*
 * Manages administrator records and admin sign-in. Add and edit first look up AdminEntity by
 * AdminName, and return false instead of saving when the name is taken or the record is missing.
 * CheckAdmin matches name and password, stamps the login time and IP, writes an "Admin" cookie
 * holding the name and id, then saves the record.
 */
namespace EvroRen.Utility
{
    using System;
	using PersistenceLayer;
	using EvroRen.Model;
	using System.Web;

    public class DoAdmin
    {
		public DoAdmin() {}

		#region 添加管理员
		public static bool AddAdmin(string adminName, string adminPwd)
		{
			// A new admin is created only when no record has this name; if one does, nothing is
			// saved and false is returned.
			RetrieveCriteria RCAdmin = new RetrieveCriteria(typeof(AdminEntity));
			Condition condition = RCAdmin.GetNewCondition();
			condition.AddEqualTo("AdminName", adminName);
			EntityObject entity = RCAdmin.AsEntity();
			if (entity == null)
			{
				AdminEntity admin = new AdminEntity();
				admin.AdminName=adminName;
				admin.AdminPwd=adminPwd;
				admin.Save();
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 修改管理员
		public static bool EditAdmin(int adminId, string adminName, string adminPwd)
		{
			AdminEntity admin=new AdminEntity();
			admin.AdminId=adminId;
			admin.Retrieve();
			if (admin.IsPersistent)
			{
				RetrieveCriteria RCAdmin = new RetrieveCriteria(typeof(AdminEntity));
				Condition condition = RCAdmin.GetNewCondition();
				condition.AddEqualTo("AdminName", adminName);
				// Leaving out this admin's own id lets an edit keep the current name, while a name
				// held by another admin returns false.
				condition.AddNotEqualTo("AdminId", adminId);
				EntityObject entity = RCAdmin.AsEntity();
				if (entity == null)
				{
					admin.AdminName=adminName;
					admin.AdminPwd=adminPwd;
					admin.Save();
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 删除管理员
		public static bool DelAdmin(int adminId)
		{
			AdminEntity admin=new AdminEntity();
			admin.AdminId=adminId;
			admin.Retrieve();
			if (admin.IsPersistent)
			{
				admin.Delete();
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 检查管理员cookie
		public static bool CheckAdmin(string UserName, string UserPwd, int CookieTime, string uIp)
		{
			RetrieveCriteria RCAdmin = new RetrieveCriteria(typeof(AdminEntity));
			Condition condition = RCAdmin.GetNewCondition();
			condition.AddEqualTo("AdminName", UserName);
			condition.AddEqualTo("AdminPwd", UserPwd);
			EntityObject entity = RCAdmin.AsEntity();
			if (entity != null)
			{
				AdminEntity Admin = (AdminEntity)entity;
				Admin.AdminLoginDate = DateTime.Now;
				Admin.AdminLoginIp = uIp;
				HttpCookie ck = new HttpCookie("Admin");
				ck.Values["AdminName"] = UserName;
				ck.Values["AdminId"] = Admin.AdminId.ToString();
				// A CookieTime of 0 or less leaves Expires unset, which gives a session cookie; a
				// value of 7 sets the expiry seven days from now.
				if (CookieTime>0)
				{
					ck.Expires=DateTime.Now.AddDays(CookieTime);
				}
				// Outside an HTTP request there is no current context, so no cookie is sent, but
				// the login date and IP are still saved.
				if (HttpContext.Current != null)
					HttpContext.Current.Response.Cookies.Add(ck);
				Admin.Save();
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 获得管理员
		public static AdminEntity GetAdmin(int aId)
		{
			AdminEntity admin = new AdminEntity();
			admin.AdminId = aId;
			admin.Retrieve();
			if (admin.IsPersistent)
			{
				return admin;
			}
			else
			{
				return null;
			}
		}
		#endregion
    }
}
