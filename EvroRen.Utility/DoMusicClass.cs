/*
 * Maintains music classes and their display order. Class names are kept unique on add and edit. A
 * rename is pushed, in one Transaction, to the class name copied onto the singer, album and music
 * rows that carry the class id. A class can be deleted only once no singer refers to it, and lists
 * are ordered by Class_OrderId, which UpOrder raises one step at a time.
 */
namespace EvroRen.Utility
{
	using PersistenceLayer;
	using System.Data;
	using EvroRen.Model;

	public class DoMusicClass
	{
		public DoMusicClass() {}

		#region 添加流派
		public static bool AddMusicClass(string mClassName)
		{
			RetrieveCriteria RCMusicClass = new RetrieveCriteria(typeof(MusicClassEntity));

			Condition condition1 = RCMusicClass.GetNewCondition();
			// If any class already has this name, AddMusicClass returns false without saving.
			condition1.AddEqualTo("ClassName", mClassName);

			EntityObject entity = RCMusicClass.AsEntity();
			if (entity == null)
			{
				MusicClassEntity musicclass = new MusicClassEntity();
				musicclass.ClassName=mClassName;
				musicclass.Save();
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion
		
		#region 编辑流派
		public static bool EditMusicClass(int mId, string mClassName)
		{
			MusicClassEntity musicclass=new MusicClassEntity();
			musicclass.ClassId=mId;
			musicclass.Retrieve();
			if (musicclass.IsPersistent)
			{
				RetrieveCriteria RCMusicClass = new RetrieveCriteria(typeof(MusicClassEntity));

				Condition condition1 = RCMusicClass.GetNewCondition();
				// This lookup checks the name against all classes, including this one, so passing
				// the class's current name returns false.
				condition1.AddEqualTo("ClassName", mClassName);

				EntityObject entity = RCMusicClass.AsEntity();
				if (entity == null)
				{
					Transaction trans=new Transaction();

					//更新歌手表中该流派的名字
					UpdateCriteria UCSingerClassName = new UpdateCriteria(typeof(SingerEntity));
					// The three update criteria and the class save are queued in this order and
					// run by a single Process call. This keeps S_ClassName, A_ClassName and
					// M_ClassName in step with the new name.
					Condition condition2 = UCSingerClassName.GetNewCondition();
					condition2.AddEqualTo("S_ClassId", mId);
					UCSingerClassName.AddAttributeForUpdate("S_ClassName", mClassName);
					trans.AddUpdateCriteria(UCSingerClassName);

					//更新专辑表中该流派的名字
					UpdateCriteria UCAlbumClassName = new UpdateCriteria(typeof(AlbumEntity));
					Condition condition3 = UCAlbumClassName.GetNewCondition();
					condition3.AddEqualTo("A_ClassId", mId);
					UCAlbumClassName.AddAttributeForUpdate("A_ClassName", mClassName);
					trans.AddUpdateCriteria(UCAlbumClassName);

					//更新音乐表中该流派的名字
					UpdateCriteria UCMusicClassName = new UpdateCriteria(typeof(MusicEntity));
					Condition condition4 = UCMusicClassName.GetNewCondition();
					condition4.AddEqualTo("M_ClassId", mId);
					UCMusicClassName.AddAttributeForUpdate("M_ClassName", mClassName);
					trans.AddUpdateCriteria(UCMusicClassName);

					musicclass.ClassName=mClassName;
					trans.AddSaveObject(musicclass);
					trans.Process();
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
		
		#region 删除流派
		public static bool DelMusicClass(int mId)
		{
			MusicClassEntity musicclass=new MusicClassEntity();
			musicclass.ClassId=mId;
			musicclass.Retrieve();
			if (musicclass.IsPersistent)
			{
				//看该流派下是否还有歌手
				RetrieveCriteria RCSinger = new RetrieveCriteria(typeof(SingerEntity));

				Condition condition = RCSinger.GetNewCondition();
				// Only singers are checked here; a single singer with this class id blocks
				// deletion and returns false.
				condition.AddEqualTo("S_ClassId", mId);

				EntityObject entity = RCSinger.AsEntity();
				if (entity == null)
				{
					musicclass.Delete();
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

		#region 得到总记录数
		public static int GetRowsNum()
		{
			Query query = new Query(typeof(MusicClassEntity));

			query.SelectCount("ClassId", "COUNT");
			int cnt = (int)query.ExecuteScalar();

			return cnt;
		}
		#endregion

		#region 获得一组流派
		public static DataTable GetMultiMusicClass()
		{
			Query query = new Query(typeof(MusicClassEntity));
			query.AddAttribute(AttributeType.All);
			// The list is sorted on Class_OrderId, so raising that value with UpOrder moves a
			// class within it.
			query.OrderBy("Class_OrderId",false);

			return query.Execute();
		}
		#endregion
		
		#region 流派排序加1
		public static void UpOrder(int mId)
		{
			MusicClassEntity musicClass=new MusicClassEntity();
			musicClass.ClassId=mId;
			musicClass.Retrieve();
			if (musicClass.IsPersistent)
			{
				// Each call adds one to the order value; an unknown id is ignored.
				musicClass.Class_OrderId+=1;
				musicClass.Save();
			}
		}
		#endregion
		
		#region 获得流派
		public static MusicClassEntity GetMusicClass(int mId)
		{
			MusicClassEntity musicclass=new MusicClassEntity();
			musicclass.ClassId=mId;
			musicclass.Retrieve();
			if (musicclass.IsPersistent)
			{
				return musicclass;
			}
			else
			{
				return null;
			}
		}
		#endregion
	}
}
