/*
 * Reads and updates the site record that the other utility classes use for counters, member levels
 * and point rules. GetSite returns whatever record an unconditioned RetrieveCriteria yields, and
 * DoSinger and DoUser read and save counters through it, while EditSite overwrites the settings of
 * a site found by id.
 */
using PersistenceLayer;
using EvroRen.Model;

namespace EvroRen.Utility
{
    /// <summary>
    /// 网站管理类
    /// </summary>
    public class DoSite
    {
        /// <summary>
        /// 修改网站
        /// </summary>
        /// <param name="sId">唯一标识</param>
        /// <param name="sName">网站名称</param>
        /// <param name="sIntro">网站简介</param>
        /// <param name="sKey">网站关键字</param>
        /// <param name="sTop">网站标题栏</param>
        /// <param name="sRoot">虚拟路径</param>
        /// <param name="sLevel">会员级别(不连续的)</param>
        /// <param name="sAddMoney">会员每天获得的分数</param>
        /// <param name="sListNum">列表显示数</param>
        /// <param name="sAlbumPicWidth">专辑封面宽度</param>
        /// <param name="sUploadPath">专辑封面默认路径</param>
        /// <param name="sMarkPicPath">防盗链图片位置</param>
        /// <param name="sMarkAlign">防盗链图片位置</param>
        /// <param name="sLinkWidth">透明连接宽</param>
        /// <param name="sLinkHeight">透明连接高</param>
        /// <returns></returns>
        public static bool EditSite(int sId, string sName, string sIntro, string sKey, string sTop, string sRoot, string sLevel,
            string sAddMoney, int sListNum, int sAlbumPicWidth, string sUploadPath, string sMarkPicPath, string sMarkAlign, int sLinkWidth, int sLinkHeight)
        {
            SiteEntity site = new SiteEntity();
            site.SiteId = sId;
            site.Retrieve();
            // When no site has this id the method returns false without writing; otherwise every
            // setting passed in is replaced and written with one Save.
            if (site.IsPersistent)
            {
                site.SiteName = sName;
                site.SiteIntro = sIntro;
                site.SiteKey = sKey;
                site.SiteTop = sTop;
                site.SiteRoot = sRoot;
                // DoUser reads SiteLevel as "|"-separated entries of the form name$points, and
                // SiteAddMoney as two "|"-separated integers, registration points then login
                // points, such as "10|2"; a value in another shape makes those readers throw when
                // they convert it.
                site.SiteLevel = sLevel;
                site.SiteAddMoney = sAddMoney;
                site.SiteListNum = sListNum;
                site.SiteAlbumPicWidth = sAlbumPicWidth;
                site.SiteUploadPath = sUploadPath;
                site.SiteMarkPicPath = sMarkPicPath;
                site.SiteMarkAlign = sMarkAlign;
                site.SiteLinkWidth = sLinkWidth;
                site.SiteLinkHeight = sLinkHeight;
                site.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 取得网站
        /// </summary>
        /// <returns></returns>
        public static SiteEntity GetSite()
        {
            // No condition is added, so this returns the first site record AsEntity yields, or
            // null when there is none.
            RetrieveCriteria criteria = new RetrieveCriteria(typeof(SiteEntity));
            EntityObject eo = criteria.AsEntity();
            if (eo != null)
                return (SiteEntity)eo;
            return null;
        }
    }
}
