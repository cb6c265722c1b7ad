/*
 * Maintains music records and serves music lists for playback and rankings. Adding a track saves
 * it and raises the site's SiteMusicNum in one Transaction. Editing, deleting and hit counting act
 * on the music rows only. Each track keeps copies of its singer, class and album names next to
 * their ids; DoAlbum and DoMusicClass rewrite those copies when the names change. Lists of ids
 * arrive as comma-separated strings.
 */
namespace EvroRen.Utility
{
    using System;
    using PersistenceLayer;
	using System.Data;
	using EvroRen.Model;

    public class DoMusic
    {
		public DoMusic() {}

		#region 增加音乐
		public static bool AddMusic(string mName, int mSingerId, string mSingerName, int mClassId, string mClassName, int mAlbumId, string mAlbumName, string mWord, bool mTop, int mHits, string mUrl1, string mUrl2)
		{
			// AddMusic makes no duplicate check, so it returns true once the batch has been
			// processed without throwing.
			Transaction trans = new Transaction();

			//增加音乐
			MusicEntity music = new MusicEntity();
			music.M_Name = mName;
			music.M_SingerId = mSingerId;
			music.M_SingerName = mSingerName;
			music.M_ClassId = mClassId;
			music.M_ClassName = mClassName;
			music.M_AlbumId = mAlbumId;
			music.M_AlbumName = mAlbumName;
			music.M_Word = mWord;
			music.M_Url1 = mUrl1;
			music.M_Url2 = mUrl2;
			music.M_Top = mTop;
			music.M_Hits = mHits;
			trans.AddSaveObject(music);

			//更新站点音乐统计数目
			SiteEntity site = DoSite.GetSite();
			// The incremented count is queued with the new track, so one trans.Process call
			// handles both.
			site.SiteMusicNum += 1;
			trans.AddSaveObject(site);

			trans.Process();

			return true;

		}
		#endregion

		#region 编辑音乐
		public static bool EditMusic(int mId, string mName, int mSingerId, string mSingerName, int mClassId, string mClassName, int mAlbumId, string mAlbumName, string mWord, bool mTop, int mHits, string mUrl1, string mUrl2)
		{
			MusicEntity music = new MusicEntity();
			music.M_Id = mId;
			music.Retrieve();
			if (music.IsPersistent)
			{
				music.M_Name = mName;
				music.M_SingerId = mSingerId;
				music.M_SingerName = mSingerName;
				music.M_ClassId = mClassId;
				music.M_ClassName = mClassName;
				music.M_AlbumId = mAlbumId;
				music.M_AlbumName = mAlbumName;
				music.M_Word = mWord;
				music.M_Url1 = mUrl1;
				music.M_Url2 = mUrl2;
				music.M_Top = mTop;
				music.M_Hits = mHits;
				music.Save();
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 删除音乐
		public static int DelMusic(string inList)
		{
			DeleteCriteria DCMusic = new DeleteCriteria(typeof(MusicEntity));
			Condition condition = DCMusic.GetNewCondition();
			// inList holds comma-separated music ids, such as "1,2", and Perform's result is
			// returned unchanged.
			condition.AddIn("M_Id", inList.Split(','));

			return DCMusic.Perform();
		}
		#endregion

		#region 得到总记录数
		public static int GetRowsNum()
		{
			Query query = new Query(typeof(MusicEntity));

			query.SelectCount("M_Id", "COUNT");
			int cnt = (int)query.ExecuteScalar();

			return cnt;
		}
		#endregion

		#region 得到专辑下的音乐
		public static DataTable GetMusicByAlbum(int albumId)
		{
			Query query = new Query(typeof(MusicEntity));
			query.AddAttribute("M_Id");
			query.AddAttribute("M_Name");
			query.AddAttribute("M_Url1");
			query.AddAttribute("M_Url2");
			Condition condition = query.GetQueryCondition();
			// An albumId of 0 drops the filter and returns the id, name and both URLs of every
			// track.
			if (albumId!=0)
			{
				condition.AddEqualTo("M_AlbumId", albumId);
			}

			return query.Execute();
		}
		#endregion

		#region 获得音乐
		public static MusicEntity GetMusic(int mId)
		{
			MusicEntity music = new MusicEntity();
			music.M_Id = mId;
			music.Retrieve();
			if (music.IsPersistent)
			{
				return music;
			}
			else
			{
				return null;
			}
		}
		#endregion

		#region 获得一组音乐
		public static DataTable GetMultiMusic(string inList)
		{
			Query query = new Query(typeof(MusicEntity));
			query.AddAttribute(AttributeType.All);
			Condition condition = query.GetQueryCondition();
			condition.AddIn("M_Id", inList.Split(','));
			return query.Execute();
		}
		#endregion

		#region 获得一组Top音乐
		public static DataTable GetTopMusic(string selectType, int topNum, int classId)
		{
			Query query = new Query(typeof(MusicEntity));
			query.AddAttribute(AttributeType.All);
			Condition condition = query.GetQueryCondition();

			// The rules match the album ranking: "hot" orders by hits, "new" by id, and "top"
			// filters on the flag and then orders by id; any other value leaves rows unordered. A
			// classId of 0 means all classes, and topNum caps the number of rows.
			switch (selectType)
			{
				case "hot":
					query.OrderBy("M_Hits",false);
					break;
				case "new":
					query.OrderBy("M_Id",false);
					break;
				case "top":
					condition.AddEqualTo("M_Top",true);
					query.OrderBy("M_Id",false);
					break;
				default:
					break;
			}
			if (classId!=0)
			{
				condition.AddEqualTo("M_ClassId",classId);
			}
			query.Top=topNum;

			return query.Execute();
		}
		#endregion

		#region 点击数加1
		public static void AddHits(string inList)
		{
			// Each id is looked up and saved on its own, so "3,4,3" adds two hits to track 3 and
			// one to track 4. An empty or non-numeric item makes Convert.ToInt32 throw and ends
			// the loop, while increments already made stay saved.
			string[] MIdArr=inList.Split(',');
			for(int i=0;i<MIdArr.Length;i++)
			{
				MusicEntity music=new MusicEntity();
				music.M_Id=Convert.ToInt32(MIdArr[i]);
				music.Retrieve();
				if (music.IsPersistent)
				{
					music.M_Hits+=1;	
					music.Save();
				}
			}
		}
		#endregion
	}
}
