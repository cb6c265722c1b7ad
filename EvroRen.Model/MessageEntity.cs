/*
 * Holds one message record as an EntityObject, with title, content, a date, and a sender and a
 * receiver that are each stored as both a name string and an int id. MessageEntityAction saves one
 * message, loads one by M_Id, or loads all messages as an EntityContainer or a DataTable. The
 * names and ids are separate properties, and nothing here keeps a name in step with its id, so
 * code that changes one must update the other itself.
 */
using System;
using System.Data;
using PersistenceLayer;


namespace EvroRen.Model
{
	/// <summary>
	/// 短信表
	/// </summary>
	[Serializable()]
	public class MessageEntity : EntityObject {

		#region 构造函数

		public MessageEntity()
		{
		}

		#endregion 构造函数

		#region 属性

		public int M_Id
		{
			get{return m_M_Id;}
			set{m_M_Id = value;}
		}

		public string M_Title
		{
			get{return m_M_Title;}
			set{m_M_Title = value;}
		}

		public string M_Content
		{
			get{return m_M_Content;}
			set{m_M_Content = value;}
		}

		public string M_Sender
		{
			get{return m_M_Sender;}
			set{m_M_Sender = value;}
		}

		public string M_Reciver
		{
			get{return m_M_Reciver;}
			set{m_M_Reciver = value;}
		}

		public int M_ReciverId
		{
			get{return m_M_ReciverId;}
			set{m_M_ReciverId = value;}
		}

		public DateTime M_Date
		{
			get{return m_M_Date;}
			set{m_M_Date = value;}
		}

		public int M_SenderId
		{
			get{return m_M_SenderId;}
			set{m_M_SenderId = value;}
		}

		#endregion 属性

		#region Public Constants

		public const string __M_ID = "M_Id";
		public const string __M_TITLE = "M_Title";
		public const string __M_CONTENT = "M_Content";
		public const string __M_SENDER = "M_Sender";
		public const string __M_RECIVER = "M_Reciver";
		public const string __M_RECIVERID = "M_ReciverId";
		public const string __M_DATE = "M_Date";
		public const string __M_SENDERID = "M_SenderId";

		#endregion

		#region Private Variables

		private int m_M_Id;
		private string m_M_Title;
		private string m_M_Content;
		private string m_M_Sender;
		private string m_M_Reciver;
		private int m_M_ReciverId;
		/// <summary>
		/// DateTime.MinValue is the DateTime default, so an unassigned M_Date reads that value.
		/// </summary>
		private DateTime m_M_Date = DateTime.MinValue;
		private int m_M_SenderId;

		#endregion

	}

	public abstract class MessageEntityAction {

		private MessageEntityAction()
		{
		}

		public static void Save(MessageEntity obj)
		{
			// A null message is ignored; for any other object the call goes straight to the
			// object's own Save.
			if( obj != null ) obj.Save();
		}

		/// <summary>Retrieves and returns a MessageEntity object that matches the specified M_Id.</summary>
		public static MessageEntity RetrieveAMessageEntity(int M_Id)
		{
			MessageEntity obj = new MessageEntity();
			obj.M_Id = M_Id;
			obj.Retrieve();
			// Only an object whose IsPersistent is true after Retrieve is returned; otherwise the
			// caller receives null and must check for it before reading M_Title or other fields.
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}

		///<summary>Retrieves and returns all MessageEntity objects in a collection</summary>
		public static EntityContainer RetrieveMessageEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(MessageEntity));
			return criteria.AsEntityContainer();
		}

		public static DataTable GetMessageEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(MessageEntity));
			return criteria.AsDataTable();
		}

	}
}
