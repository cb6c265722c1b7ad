/*
 * Holds one music class record (an id, a name and an order number) as an EntityObject, and
 * MusicClassEntityAction saves one class, loads one by ClassId, or loads all of them as an
 * EntityContainer or a DataTable.
 */
using System;
using System.Data;
using PersistenceLayer;


namespace EvroRen.Model
{
	/// <summary>
	/// Serializable lets .NET serializers that honor this attribute write out the object, including
	/// its private m_ fields.
	/// </summary>
	[Serializable()]
	public class MusicClassEntity : EntityObject {

		#region 构造函数

		public MusicClassEntity()
		{
		}

		#endregion 构造函数

		#region 属性

		public int ClassId
		{
			get{return m_ClassId;}
			set{m_ClassId = value;}
		}

		public string ClassName
		{
			get{return m_ClassName;}
			set{m_ClassName = value;}
		}

		/// <summary>
		/// Class_OrderId is a plain int with no range check, and it starts at 0 on a new object.
		/// </summary>
		public int Class_OrderId
		{
			get{return m_Class_OrderId;}
			set{m_Class_OrderId = value;}
		}

		#endregion 属性

		#region Public Constants

		public const string __CLASSID = "ClassId";
		public const string __CLASSNAME = "ClassName";
		public const string __CLASS_ORDERID = "Class_OrderId";

		#endregion

		#region Private Variables

		private int m_ClassId;
		private string m_ClassName;
		private int m_Class_OrderId;

		#endregion

	}

	public abstract class MusicClassEntityAction {

		private MusicClassEntityAction()
		{
		}

		public static void Save(MusicClassEntity obj)
		{
			if( obj != null ) obj.Save();
		}

		/// <summary>Retrieves and returns a MusicClassEntity object that matches the specified ClassId.</summary>
		public static MusicClassEntity RetrieveAMusicClassEntity(int ClassId)
		{
			MusicClassEntity obj = new MusicClassEntity();
			obj.ClassId = ClassId;
			obj.Retrieve();
			if (obj.IsPersistent)
				return obj;
			else
				return null;
		}

		///<summary>Retrieves and returns all MusicClassEntity objects in a collection</summary>
		public static EntityContainer RetrieveMusicClassEntity()
		{
			// Both list methods build the same unfiltered criteria and differ only in the shape of
			// the result they return.
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(MusicClassEntity));
			return criteria.AsEntityContainer();
		}

		public static DataTable GetMusicClassEntity()
		{
			RetrieveCriteria criteria = new RetrieveCriteria(typeof(MusicClassEntity));
			return criteria.AsDataTable();
		}

	}
}
