/*
 * Holds one template record as an EntityObject, with name, path, T_Class, picture and a T_Using
 * flag. TemplateEntityAction saves a template, loads one by T_Id, or loads all of them as an
 * EntityContainer or a DataTable.
 */
using System;
using System.Data;
using PersistenceLayer;


namespace EvroRen.Model
{
	/// <summary>
	/// 模板
	/// </summary>
	[Serializable()]
	public class TemplateEntity : EntityObject {

		#region 构造函数

		public TemplateEntity()
		{
		}

		#endregion 构造函数

		#region 属性

		public int T_Id
		{
			get{return m_T_Id;}
			set{m_T_Id = value;}
		}

		public string T_Name
		{
			get{return m_T_Name;}
			set{m_T_Name = value;}
		}

		public string T_Path
		{
			get{return m_T_Path;}
			set{m_T_Path = value;}
		}

		/// <summary>
		/// T_Class is free text, with no check against a fixed set of values.
		/// </summary>
		public string T_Class
		{
			get{return m_T_Class;}
			set{m_T_Class = value;}
		}

		public string T_Pic
		{
			get{return m_T_Pic;}
			set{m_T_Pic = value;}
		}

		/// <summary>
		/// Like StyleEntity.S_Using, T_Using is independent on each record, and this type does not
		/// limit how many templates have it set.
		/// </summary>
		public bool T_Using
		{
			get{return m_T_Using;}
			set{m_T_Using = value;}
		}

		#endregion 属性

		#region Public Constants

		public const string __T_ID = "T_Id";
		public const string __T_NAME = "T_Name";
		public const string __T_PATH = "T_Path";
		public const string __T_CLASS = "T_Class";
		public const string __T_PIC = "T_Pic";
		public const string __T_USING = "T_Using";

		#endregion

		#region Private Variables

		private int m_T_Id;
		private string m_T_Name;
		private string m_T_Path;
		private string m_T_Class;
		private string m_T_Pic;
		private bool m_T_Using;

		#endregion

	}

	public abstract class TemplateEntityAction {

		private TemplateEntityAction()
		{
		}

		public static void Save(TemplateEntity obj)
		{
			// A null template is ignored, so passing the result of a failed
			// RetrieveATemplateEntity straight to Save does nothing.
			if( obj != null ) obj.Save();
		}

		/// <summary>Retrieves and returns a TemplateEntity object that matches the specified T_Id.</summary>
		public static TemplateEntity RetrieveATemplateEntity(int T_Id)
		{
			TemplateEntity obj = new TemplateEntity();
			obj.T_Id = T_Id;
			obj.Retrieve();
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}

		///<summary>Retrieves and returns all TemplateEntity objects in a collection</summary>
		public static EntityContainer RetrieveTemplateEntity()
		{
			// No conditions are added, so the criteria requests every template record.
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(TemplateEntity));
			return criteria.AsEntityContainer();
		}

		public static DataTable GetTemplateEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(TemplateEntity));
			return criteria.AsDataTable();
		}

	}
}
