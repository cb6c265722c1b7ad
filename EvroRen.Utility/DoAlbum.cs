/*
 * Maintains album records and serves album lists for display. Adding or deleting an album changes
 * SiteAlbumNum on the site record in the same Transaction as the album itself, so that count moves
 * only when the album change is processed. Renaming an album also rewrites the album name copied
 * onto its music rows. Names must be unique per singer, and an album can be deleted only after no
 * music points at it.
 */
namespace EvroRen.Utility
{
    using System;
	using PersistenceLayer;
	using System.Data;
	using EvroRen.Model;

    public class DoAlbum
    {
		public DoAlbum() {}

		#region 添加唱片
		public static bool AddAlbum(string aName, int aSingerId, string aSingerName, int aClassId, string aClassName, DateTime aDate, string aCompany, string aLanguage, string aIntro, string aPic, bool aTop, int aHits)
		{
			// An album counts as a duplicate only when both the name and the singer match, so two
			// singers may each have an album with the same name.
			RetrieveCriteria RCAlbum = new RetrieveCriteria(typeof(AlbumEntity));
			Condition condition = RCAlbum.GetNewCondition();
			condition.AddEqualTo("A_Name", aName);
			condition.AddEqualTo("A_SingerId", aSingerId);
			EntityObject entity = RCAlbum.AsEntity();
			if (entity == null)
			{
				Transaction trans = new Transaction();

				AlbumEntity album = new AlbumEntity();
				album.A_Name = aName;
				album.A_SingerId = aSingerId;
				album.A_SingerName = aSingerName;
				album.A_ClassId = aClassId;
				album.A_ClassName = aClassName;
				album.A_Date = aDate;
				album.A_Company = aCompany;
				album.A_Language = aLanguage;
				album.A_Intro = aIntro;
				album.A_Pic = aPic;
				album.A_Top = aTop;
				album.A_Hits = aHits;
				trans.AddSaveObject(album);

				//更新站点专辑统计数目
				SiteEntity site = DoSite.GetSite();
				// The site record is read, incremented and queued with the new album, so a single
				// trans.Process call handles both saves.
				site.SiteAlbumNum+=1;
				trans.AddSaveObject(site);

				trans.Process();

				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 编辑唱片
		public static bool EditAlbum(int aId, string aName, int aSingerId, string aSingerName, int aClassId, string aClassName, DateTime aDate, string aCompany, string aLanguage, string aIntro, string aPic, bool aTop, int aHits)
		{
			AlbumEntity album = new AlbumEntity();
			album.A_Id = aId;
			album.Retrieve();
			if (album.IsPersistent)
			{
				RetrieveCriteria RCAlbum = new RetrieveCriteria(typeof(AlbumEntity));
				Condition condition = RCAlbum.GetNewCondition();
				condition.AddEqualTo("A_Name", aName);
				condition.AddEqualTo("A_SingerId", aSingerId);
				condition.AddNotEqualTo("A_Id", aId);
				EntityObject entity = RCAlbum.AsEntity();
				if (entity == null)
				{
					Transaction trans = new Transaction();

					//更新音乐表中该唱片的名称
					UpdateCriteria UCMusicAlbumName = new UpdateCriteria(typeof(MusicEntity));
					// Music rows keep a copy of the album name next to M_AlbumId, so every row
					// with this album id gets the new name in the same batch as the album save.
					Condition condition2 = UCMusicAlbumName.GetNewCondition();
					condition2.AddEqualTo("M_AlbumId", aId);
					UCMusicAlbumName.AddAttributeForUpdate("M_AlbumName", aName);
					trans.AddUpdateCriteria(UCMusicAlbumName);

					album.A_Name = aName;
					album.A_SingerId = aSingerId;
					album.A_SingerName = aSingerName;
					album.A_ClassId = aClassId;
					album.A_ClassName = aClassName;
					album.A_Date = aDate;
					album.A_Company = aCompany;
					album.A_Language = aLanguage;
					album.A_Intro = aIntro;
					album.A_Pic = aPic;
					album.A_Top = aTop;
					album.A_Hits = aHits;
					trans.AddSaveObject(album);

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

		#region 删除唱片
		public static bool DelAlbum(int aId)
		{
			AlbumEntity album = new AlbumEntity();
			album.A_Id = aId;
			album.Retrieve();
			if (album.IsPersistent)
			{
				//看该专辑下是否还有音乐
				RetrieveCriteria RCMusic = new RetrieveCriteria(typeof(MusicEntity));
				// If any music is still linked to this album, deletion is blocked and false is
				// returned.
				Condition condition = RCMusic.GetNewCondition();
				condition.AddEqualTo("M_AlbumId", aId);
				EntityObject entity = RCMusic.AsEntity();
				if (entity == null)
				{
					Transaction trans = new Transaction();

					//更新站点专辑统计数目
					SiteEntity site = DoSite.GetSite();
				    // The count decrement and the album delete are queued together, so the
				    // statistic drops only when the delete is processed.
				    site.SiteAlbumNum-=1;
				    trans.AddSaveObject(site);

					trans.AddDeleteObject(album);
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

		#region 得到总记录数
		public static int GetRowsNum()
		{
			Query query = new Query(typeof(AlbumEntity));

			query.SelectCount("A_Id", "COUNT");
			int cnt = (int)query.ExecuteScalar();

			return cnt;
		}
		#endregion

		#region 获得一组唱片
		public static DataTable GetMultiAlbum(string inList)
		{
			Query query = new Query(typeof(AlbumEntity));

			Condition condition = query.GetQueryCondition();
			// The filter is on A_SingerId, and inList holds comma-separated singer ids; for
			// example, "3,8" returns the albums of singers 3 and 8.
			condition.AddIn("A_SingerId", inList.Split(','));

			return query.Execute();
		}
		#endregion

		#region 获得唱片
		public static AlbumEntity GetAlbum(int aId)
		{
			AlbumEntity album = new AlbumEntity();
			album.A_Id = aId;
			album.Retrieve();
			if (album.IsPersistent)
			{
				return album;
			}
			else
			{
				return null;
			}
		}
		#endregion

		#region 获得一组Top唱片
		public static DataTable GetTopAlbum(string selectType, int topNum, int classId)
		{
			Query query = new Query(typeof(AlbumEntity));
			query.AddAttribute(AttributeType.All);
			Condition condition = query.GetQueryCondition();

			// "hot" orders by hit count and "new" by id. "top" keeps only flagged albums and
			// orders them by id. Any other value adds no filter and no ordering.
			switch (selectType)
			{
				case "hot":
					query.OrderBy("A_Hits",false);
					break;
				case "new":
					query.OrderBy("A_Id",false);
					break;
				case "top":
					condition.AddEqualTo("A_Top",true);
					query.OrderBy("A_Id",false);
					break;
				default:
					break;
			}
			// A classId of 0 means every class. For example, ("top", 10, 3) returns at most 10
			// flagged albums of class 3.
			if (classId!=0)
			{
				condition.AddEqualTo("A_ClassId",classId);
			}
			query.Top=topNum;

			return query.Execute();
		}
		#endregion

		#region 点击数加1
		public static void AddHits(int aId)
		{
			AlbumEntity album = new AlbumEntity();
			album.A_Id = aId;
			album.Retrieve();
			// An unknown id is ignored. Otherwise the stored hit count is read, raised by one and
			// saved back.
			if (album.IsPersistent)
			{
				album.A_Hits+=1;
				album.Save();
			}
		}
		#endregion
    }
}
