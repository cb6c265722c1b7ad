/*
 * Manages notices that expire at a set end date. A notice records its author and is stamped with
 * the current time when created. Editing changes only the title, content and end date. The
 * effective-notice query returns only notices whose N_EndDate is later than the moment of the
 * call.
 */
namespace EvroRen.Utility
{
    using System;
	using PersistenceLayer;
	using System.Data;
	using EvroRen.Model;

    public class DoNotice
    {
		public DoNotice() {}

		#region 添加通知
		public static bool AddNotice(string nTitle, string nContent, string nUserName, int nUserId, DateTime nEndDate)
		{
			NoticeEntity notice = new NoticeEntity();
			notice.N_Title = nTitle;
			notice.N_Content = nContent;
			notice.N_UserName = nUserName;
			notice.N_UserId = nUserId;
			notice.N_AddDate = DateTime.Now;
			notice.N_EndDate = nEndDate;
			notice.Save();
			return true;
		}
		#endregion

		#region 编辑通知
		public static bool EditNotice(int nId, string nTitle, string nContent, DateTime nEndDate)
		{
			NoticeEntity notice = new NoticeEntity();
			notice.N_Id = nId;
			notice.Retrieve();
			if (notice.IsPersistent)
			{
				notice.N_Title = nTitle;
				notice.N_Content = nContent;
				notice.N_EndDate = nEndDate;
				notice.Save();
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 批量删除通知
		public static int DelNotice(string inList)
		{
			DeleteCriteria DCNotice = new DeleteCriteria(typeof(NoticeEntity));
			Condition condition = DCNotice.GetNewCondition();
			// inList holds comma-separated notice ids, such as "1,6", and Perform's result is
			// returned as is.
			condition.AddIn("N_Id", inList.Split(','));

			return DCNotice.Perform();
		}
		#endregion

		#region 得到有效通知
		public static DataTable GetEffectNotice()
		{
			Query query = new Query(typeof(NoticeEntity));
			query.AddAttribute("N_Id");
			query.AddAttribute("N_Title");
			query.AddAttribute("N_AddDate");
			query.AddAttribute("N_UserName");

			Condition condition = query.GetQueryCondition();
			// The comparison is strict and uses the server clock at call time, so a notice whose
			// end date equals now is already left out.
			condition.AddGreaterThan("N_EndDate", DateTime.Now);

			return query.Execute();
		}
		#endregion

		#region 得到通知
		public static NoticeEntity GetNotice(int nId)
		{
			NoticeEntity notice = new NoticeEntity();
			notice.N_Id = nId;
			notice.Retrieve();
			if (notice.IsPersistent)
			{
				return notice;
			}
			else
			{
				return null;
			}
		}
		#endregion
    }
}
