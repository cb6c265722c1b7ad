/*
 * Creates, fetches and bulk-deletes messages between users. A new message is stamped with the
 * current time and saved directly, so AddMessage returns true whenever Save completes without
 * throwing.
 */
namespace EvroRen.Utility
{
    using System;
	using PersistenceLayer;
	using EvroRen.Model;

    public class DoMessage
    {
		public DoMessage() {}

		#region 添加消息
		public static bool AddMessage(string mTitle, string mContent, string mSender, int mSenderId, string mReciver, int mReciverId)
		{
			MessageEntity message = new MessageEntity();
			message.M_Title = mTitle;
			message.M_Content = mContent;
			message.M_Sender = mSender;
			message.M_SenderId = mSenderId;
			message.M_Reciver = mReciver;
			message.M_ReciverId = mReciverId;
			message.M_Date = DateTime.Now;
			message.Save();
			return true;
		}
		#endregion

		#region 批量删除消息
		public static int DelMessage(string inList)
		{
			DeleteCriteria DCMessage = new DeleteCriteria(typeof(MessageEntity));
			Condition condition = DCMessage.GetNewCondition();
			// inList holds comma-separated message ids, such as "2,5,9", and Perform's result is
			// passed straight back to the caller.
			condition.AddIn("M_Id", inList.Split(','));

			return DCMessage.Perform();
		}
		#endregion

		#region 获得消息
		public static MessageEntity GetMessage(int mId)
		{
			MessageEntity message = new MessageEntity();
			message.M_Id = mId;
			message.Retrieve();
			if (message.IsPersistent)
			{
				return message;
			}
			else
			{
				return null;
			}
		}
		#endregion
    }
}
