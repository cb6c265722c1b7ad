/*
 * Stores friend links and returns the ones shown on the home page. Adding refuses a URL that is
 * already stored, while editing overwrites every field with no duplicate check. The home-page
 * query splits links into a logo set and a text set by whether L_Logo is empty. It returns only
 * links flagged for the index that are also passed.
 */
namespace EvroRen.Utility
{
    using System;
	using PersistenceLayer;
	using System.Data;
	using EvroRen.Model;

    public class DoLink
    {
		public DoLink() {}

		#region 添加链接
		public static bool AddLink(string lName, string lUrl, string lLogo, string lInfor, bool lInIndex, bool lPassed)
		{
			RetrieveCriteria RCLink = new RetrieveCriteria(typeof(LinkEntity));
			Condition condition = RCLink.GetNewCondition();
			// Duplicates are judged by URL alone, so the same name with a different URL is
			// accepted.
			condition.AddEqualTo("L_Url", lUrl);
			EntityObject entity = RCLink.AsEntity();
			if (entity == null)
			{
				LinkEntity link = new LinkEntity();
				link.L_Name = lName;
				link.L_Url = lUrl;
				link.L_Logo = lLogo;
				link.L_Infor = lInfor;
				link.L_InIndex = lInIndex;
				link.L_Passed = lPassed;
				link.Save();
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 编辑链接
		public static bool EditLink(int lId, string lName, string lUrl, string lLogo, string lInfor, bool lInIndex, bool lPassed)
		{
			LinkEntity link = new LinkEntity();
			link.L_Id = lId;
			link.Retrieve();
			if (link.IsPersistent)
			{
				link.L_Name = lName;
				link.L_Url = lUrl;
				link.L_Logo = lLogo;
				link.L_Infor = lInfor;
				link.L_InIndex = lInIndex;
				link.L_Passed = lPassed;
				link.Save();
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 得到链接
		public static LinkEntity GetLink(int lId)
		{
			LinkEntity link = new LinkEntity();
			link.L_Id = lId;
			link.Retrieve();
			if (link.IsPersistent)
			{
				return link;
			}
			else
			{
				return null;
			}
		}
		#endregion

		#region 得到一组首页显示链接
		public static DataTable GetIndexLink(bool isLogo)
		{
			Query query = new Query(typeof(LinkEntity));
			query.AddAttribute("L_Id");
			query.AddAttribute("L_Name");
			query.AddAttribute("L_Url");
			query.AddAttribute("L_Logo");
			query.AddAttribute("L_Infor");
			
			Condition condition = query.GetQueryCondition();
			// isLogo true selects links whose L_Logo is not the empty string; false selects those
			// whose L_Logo equals it.
			if (isLogo)
			{
				condition.AddNotEqualTo("L_Logo",string.Empty);
			}
			else
			{
				condition.AddEqualTo("L_Logo",string.Empty);
			}
			condition.AddEqualTo("L_InIndex", true);
			condition.AddEqualTo("L_Passed", true);

			return query.Execute();
		}
		#endregion

		#region 链接排序加1
		public static void UpOrder(int lId)
		{
			LinkEntity link = new LinkEntity();
			link.L_Id = lId;
			link.Retrieve();
			if (link.IsPersistent)
			{
				// Each call raises L_OrderId by one for an existing link; an unknown id does
				// nothing.
				link.L_OrderId+=1;
				link.Save();
			}
		}
		#endregion

		#region 批量删除链接
		public static int DelLink(string inList)
		{
			DeleteCriteria DCLink = new DeleteCriteria(typeof(LinkEntity));
			Condition condition = DCLink.GetNewCondition();
			// inList holds comma-separated link ids, such as "4,7"; the value returned is whatever
			// Perform reports for the delete.
			condition.AddIn("L_Id", inList.Split(','));

			return DCLink.Perform();
		}
		#endregion
	}
}
