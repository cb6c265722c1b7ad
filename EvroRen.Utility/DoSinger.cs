/*
 * Manages singer records through the persistence layer: admin methods add, edit and delete
 * singers, and front-end methods count, look up, list and rank them and raise their hit count.
 * Adding and deleting also change the singer count kept on the site record from DoSite.GetSite,
 * inside the same Transaction as the singer change, so one Process call writes both. Editing
 * copies a new name into the music and album rows that refer to the singer by id. A name check
 * runs before any write, and a method returns false without writing when a check fails.
 */
using PersistenceLayer;
using System.Data;
using EvroRen.Model;

namespace EvroRen.Utility
{
    /// <summary>
    /// 歌手管理类
    /// </summary>
    public class DoSinger
    {
        #region 歌手管理
        /// <summary>
        /// 添加歌手
        /// </summary>
        /// <param name="sName">歌手看名称</param>
        /// <param name="sClassName">分类名称</param>
        /// <param name="sClassId">分类Id</param>
        /// <param name="sIntro">歌手简介</param>
        /// <param name="sPhoto">歌手照片</param>
        /// <param name="sTop">是否推荐歌手</param>
        /// <param name="sHits">人气</param>
        /// <param name="sLetter">首字母</param>
        /// <returns></returns>
        public static bool AddSinger(string sName, string sClassName, int sClassId, string sIntro, string sPhoto, bool sTop, int sHits, string sLetter)
        {
            //验证重名
            RetrieveCriteria criteria = new RetrieveCriteria(typeof(SingerEntity));
            // AsEntity returns null only when no singer has exactly this S_Name, and only then is
            // the new singer added; a duplicate name returns false with nothing written.
            Condition condition = criteria.GetNewCondition();
            condition.AddEqualTo("S_Name", sName);
            EntityObject result = criteria.AsEntity();
            if (result == null)
            {
                Transaction trans = new Transaction();
                SingerEntity singer = new SingerEntity();
                singer.S_Name = sName;
                singer.S_ClassName = sClassName;
                singer.S_ClassId = sClassId;
                singer.S_Letter = sLetter;
                singer.S_Intro = sIntro;
                singer.S_Photo = sPhoto;
                singer.S_Top= sTop;
                singer.S_Hits= sHits;
                trans.AddSaveObject(singer);
                //更新站点
                EvroRen.Model.SiteEntity site = DoSite.GetSite();
                // The counter change joins the singer insert in one transaction; GetSite must find
                // a site record, since its result is used without a null test.
                site.SiteSingerNum += 1;
                trans.AddSaveObject(site);
                // Process writes the new singer and the updated site together.
                trans.Process();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 编辑歌手
        /// </summary>
        /// <param name="sId">歌手Id</param>
        /// <param name="sName">歌手看名称</param>
        /// <param name="sClassName">分类名称</param>
        /// <param name="sClassId">分类Id</param>
        /// <param name="sLetter">首字母</param>
        /// <param name="sIntro">歌手简介</param>
        /// <param name="sPhoto">歌手照片</param>
        /// <param name="sTop">是否推荐歌手</param>
        /// <param name="sHits">人气</param>
        /// <returns></returns>
        public static bool EditSinger(int sId, string sName, string sClassName, int sClassId, string sLetter, string sIntro, string sPhoto, bool sTop, int sHits)
        {
            SingerEntity singer = new SingerEntity();
            singer.S_Id = sId;
            singer.Retrieve();
            // An unknown id fails here: Retrieve leaves IsPersistent false and the method returns
            // false.
            if (singer.IsPersistent)
            {
                //验证重名
                RetrieveCriteria criteria = new RetrieveCriteria(typeof(SingerEntity));
                Condition condition = criteria.GetNewCondition();
                condition.AddEqualTo("S_Name", sName);
                // Excluding this singer's own id lets an edit keep its current name while still
                // rejecting a name that another singer uses.
                condition.AddNotEqualTo("S_Id", sId);
                EntityObject result = criteria.AsEntity();
                if (result == null)
                {
                    //更新关联的音乐及专辑
                    Transaction trans = new Transaction();
                    // Music and album rows hold their own copy of the singer name, so each table
                    // gets an UpdateCriteria keyed on the singer id; these run in the same
                    // transaction as the singer save, so the copies and the singer change are
                    // processed together.
                    UpdateCriteria UpdateMusic = new UpdateCriteria(typeof(EvroRen.Model.MusicEntity));
                    Condition musicCondition = UpdateMusic.GetNewCondition();
                    musicCondition.AddEqualTo("M_SingerId", sId);
                    UpdateMusic.AddAttributeForUpdate("M_SingerName", sName);
                    trans.AddUpdateCriteria(UpdateMusic);
                    UpdateCriteria UpdateAlbum = new UpdateCriteria(typeof(EvroRen.Model.AlbumEntity));
                    Condition albumCondition = UpdateAlbum.GetNewCondition();
                    albumCondition.AddEqualTo("A_SingerId", sId);
                    UpdateAlbum.AddAttributeForUpdate("A_SingerName", sName);
                    trans.AddUpdateCriteria(UpdateAlbum);
                    //更新歌手
                    singer.S_Name = sName;
                    singer.S_ClassName = sClassName;
                    singer.S_ClassId = sClassId;
                    singer.S_Letter = sLetter;
                    singer.S_Intro = sIntro;
                    singer.S_Photo = sPhoto;
                    singer.S_Top = sTop;
                    singer.S_Hits = sHits;
                    trans.AddSaveObject(singer);

                    trans.Process();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 删除歌手及音乐
        /// </summary>
        /// <param name="sId">歌手Id</param>
        /// <returns></returns>
        public static bool DelSinger(int sId)
        {
            SingerEntity singer = new SingerEntity();
            singer.S_Id = sId;
            singer.Retrieve();
            if (singer.IsPersistent)
            {
                //验证是否有该歌手的专辑
                RetrieveCriteria criteria = new RetrieveCriteria(typeof(EvroRen.Model.AlbumEntity));
                Condition condition = criteria.GetNewCondition();
                condition.AddEqualTo("A_SingerId", sId);
                // Any album that still points at this singer blocks the delete and the method
                // returns false, so a singer can be removed only once no album refers to it.
                if (criteria.AsEntity() == null)
                {//没有，删除歌手
                    Transaction trans = new Transaction();
                    //更新站点
                    EvroRen.Model.SiteEntity site = DoSite.GetSite();
                    // This is the reverse of the increment in AddSinger and is written in the same
                    // transaction as the delete.
                    site.SiteSingerNum -= 1;
                    trans.AddSaveObject(site);

                    trans.AddDeleteObject(singer);
                    trans.Process();
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region 前台显示
        /// <summary>
        /// 取得歌手记录数
        /// </summary>
        /// <returns>歌手记录数</returns>
        public static int GetRowsNum()
        {
            Query query = new Query(typeof(SingerEntity));
            query.SelectCount("S_Id", "COUNT");
            // ExecuteScalar's boxed result is cast straight to int, so the count must come back as
            // an int.
            int rowsNum = (int)query.ExecuteScalar();
            return rowsNum;
        }

        /// <summary>
        /// 取得此ID的歌手详细信息
        /// </summary>
        /// <param name="sId">歌手Id</param>
        /// <returns></returns>
        public static SingerEntity GetSinger(int sId)
        {
            SingerEntity singer = new SingerEntity();
            singer.S_Id = sId;
            singer.Retrieve();
            if (singer.IsPersistent)
                return singer;
            return null;
        }

        /// <summary>
        /// 取得热门歌手表
        /// </summary>
        /// <param name="selectType">类型(hot-热门;new-最新;top-推荐)</param>
        /// <param name="topNum">数量</param>
        /// <param name="classId">分类Id</param>
        /// <returns></returns>
        public static DataTable GetTopSinger(string selectType, int topNum, int classId)
        {
            Query query = new Query(typeof(SingerEntity));
            query.AddAttribute(AttributeType.ALL_ATTRIBUTES);
            Condition condition = query.GetQueryCondition();
            // selectType picks the order: "hot" sorts by S_Hits descending, "new" by S_Id
            // descending, and "top" keeps only S_Top singers, highest id first; any other value
            // adds no order and no filter.
            switch (selectType)
            {
                case "hot":
                    query.OrderBy("S_Hits", false);
                    break;

                case "new":
                    query.OrderBy("S_Id", false);
                    break;

                case "top":
                    condition.AddEqualTo("S_Top", true);
                    query.OrderBy("S_Id", false);
                    break;
            }
            // A classId of 0 means every class, and any other value narrows the rows to that
            // class; for example GetTopSinger("hot", 10, 3) returns the ten singers in class 3
            // with the most hits.
            if (classId != 0)
                condition.AddEqualTo("S_ClassId", classId);
            // Top caps the number of returned rows at topNum.
            query.Top = topNum;
            return query.Execute();
        }

        /// <summary>
        /// 取得歌手名单
        /// </summary>
        /// <param name="classId">所属分类(0-全部)</param>
        /// <param name="sLetter">歌手首字母(空-全部)</param>
        /// <returns></returns>
        public static DataTable GetSingerList(int classId, string sLetter)
        {
            Query query = new Query(typeof(SingerEntity));
            // Only id, name and initial letter are selected, which is enough to build a name list.
            query.AddAttribute("S_Id");
            query.AddAttribute("S_Name");
            query.AddAttribute("S_Letter");
            Condition condition = query.GetQueryCondition();
            if (classId != 0)
                condition.AddEqualTo("S_ClassId", classId);
            // Only an exact empty string skips the letter filter; any other value must equal
            // S_Letter.
            if (sLetter != string.Empty)
                condition.AddEqualTo("S_Letter", sLetter);
            return query.Execute();
        }

        /// <summary>
        /// 增加歌手点击数
        /// </summary>
        /// <param name="sId">唯一标识</param>
        public static void AddHits(int sId)
        {
            SingerEntity singer = new SingerEntity();
            singer.S_Id = sId;
            singer.Retrieve();
            if (singer.IsPersistent)
            {
                // The read, increment and Save run outside any transaction or lock, and each call
                // adds one to the stored value it has just read.
                singer.S_Hits += 1;
                singer.Save();
            }
        }
        #endregion
    }
}
