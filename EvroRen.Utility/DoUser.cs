/*
 * Handles member accounts: registration, profile edits, bulk deletion, login with point and level
 * updates, point grants, favourites lists and lookups. Registration and login both read their
 * rules from the site record through DoSite.GetSite, where SiteLevel holds name$points level
 * entries and SiteAddMoney holds the registration and login point amounts. CheckUser also writes a
 * "User" cookie carrying the name and id to the current HTTP response. Writes here use separate
 * Save or Perform calls, never a Transaction.
 */
using System;
using System.Web;
using EvroRen.Model;
using PersistenceLayer;

namespace EvroRen.Utility
{
    /// <summary>
    /// 会员管理类
    /// </summary>
    public class DoUser
    {
        #region 会员管理
        /// <summary>
        /// 增加会员
        /// </summary>
        /// <param name="uName">会员名</param>
        /// <param name="uPwd">密码</param>
        /// <param name="uEmail">Email</param>
        /// <param name="uQQ">QQ号</param>
        /// <param name="uSex">性别</param>
        /// <param name="uPhoto">形象照片</param>
        /// <param name="uInfor">秀秀下个性签名</param>
        /// <returns></returns>
        public static bool AddUser(string uName, string uPwd, string uEmail, string uQQ,
           bool uSex, string uPhoto, string uInfor)
        {
            //验证是否重名
            RetrieveCriteria criteria = new RetrieveCriteria(typeof(UserEntity));
            // Registration is refused with false when a member already has exactly this U_Name.
            Condition condition = criteria.GetNewCondition();
            condition.AddEqualTo("U_Name", uName);
            EntityObject user = criteria.AsEntity();
            if (user == null)
            {
                string regLevel;
                int addMoney;
                // This call saves the site with its user count raised by one, before the new
                // member is saved below, and supplies the starting points and the level those
                // points earn.
                getRegLevelAndAddUserNum(out regLevel,out addMoney);
                UserEntity userInfo = new UserEntity();
                userInfo.U_Name = uName;
                userInfo.U_Pwd = uPwd;
                userInfo.U_Email = uEmail;
                userInfo.U_QQ = uQQ;
                userInfo.U_Sex = uSex;
                userInfo.U_Infor = uInfor;
                userInfo.U_Photo = uPhoto;
                userInfo.U_RegDate = DateTime.Now;
                //会员等级与积分
                userInfo.U_Level = regLevel;
                // A new member starts with the registration points only, at the level those points
                // reach.
                userInfo.U_Money = addMoney;
                userInfo.Save();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 修改会员
        /// </summary>
        /// <param name="uId">会员Id</param>
        /// <param name="uPwd">密码</param>
        /// <param name="uEmail">Email</param>
        /// <param name="uQQ">QQ号</param>
        /// <param name="uSex">性别</param>
        /// <param name="uPhoto">形象照片</param>
        /// <param name="uInfor">秀秀下个性签名</param>
        /// <returns></returns>
        public static bool EditUser(int uId, string uPwd, string uEmail, string uQQ,
            bool uSex, string uPhoto, string uInfor)
        {
            UserEntity userInfo = new UserEntity();
            userInfo.U_Id = uId;
            userInfo.Retrieve();
            // The name cannot be changed here; only password, contact details, sex, photo and
            // signature change, and an unknown id returns false.
            if (userInfo.IsPersistent)
            {
                userInfo.U_Pwd = uPwd;
                userInfo.U_Email = uEmail;
                userInfo.U_QQ = uQQ;
                userInfo.U_Sex = uSex;
                userInfo.U_Infor = uInfor;
                userInfo.U_Photo = uPhoto;
                userInfo.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="inList">In列表</param>
        /// <returns></returns>
        public static int DelUser(string inList)
        {
            DeleteCriteria dc = new DeleteCriteria(typeof(UserEntity));
            Condition condition = dc.GetNewCondition();
            // inList is a comma-separated id list such as "3,7,9", split into the values of an IN
            // condition; the method returns the integer that Perform reports.
            condition.AddIn("U_Id", inList.Split(','));
            return dc.Perform();
        }
        /// <summary>
        /// 获取会员等级,站点会员数加1
        /// </summary>
        /// <param name="sLevel">会员等级</param>
        /// <param name="sMoney">注册赠送积分</param>
        private static void getRegLevelAndAddUserNum(out string sLevel, out int sMoney)
        {
            // The level starts empty, so a member whose points meet no entry's threshold gets an
            // empty level name.
            sLevel = "";
            EvroRen.Model.SiteEntity site = DoSite.GetSite();
            string[] sList = site.SiteLevel.Split('|');
            site.SiteUserNum += 1;
            //取得注册赠送积分
            sMoney = Convert.ToInt32(site.SiteAddMoney.Split('|')[0]);
            site.Save();
            // Entries are checked in list order and each one whose threshold is met overwrites
            // sLevel, so the last qualifying entry wins: with "New$0|Bronze$5|Silver$50" and 10
            // points, sLevel ends as "Bronze". getUserLevel instead picks the highest threshold
            // that is met, whatever the order.
            foreach (string s in sList)
            {
                if (sMoney >= Convert.ToInt32(s.Split('$')[1]))
                    sLevel = s.Split('$')[0];
            }
        }
        #endregion

        #region 前台模块
        /// <summary>
        /// 验证用户输入的身份
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="UserPwd">密码</param>
        /// <param name="CookieTime">Cookie有效时间</param>
        /// <param name="uIp">用户IP</param>
        /// <returns>验证结果</returns>
        public static bool CheckUser(string UserName, string UserPwd, int CookieTime, string uIp)
        {
            RetrieveCriteria criteria = new RetrieveCriteria(typeof(UserEntity));
            Condition condition = criteria.GetNewCondition();
            condition.AddEqualTo("U_Name", UserName);
            // Name and password are both matched by equality in the query; no match returns false
            // and writes nothing.
            condition.AddEqualTo("U_Pwd", UserPwd);
            EntityObject eo = criteria.AsEntity();
            if (eo != null)
            {
                //更新最后登录时间
                UserEntity user = (UserEntity)eo;
                // A successful login records the date and IP, adds the login gift to U_Money,
                // recomputes U_Level from the new total and counts the login, and the single Save
                // below writes all of it.
                user.U_LoginDate = DateTime.Now;
                user.U_LoginIp = uIp;
                //更新积分及等级
                user.U_Money += getLoginMoney();
                user.U_Level = getUserLevel(user.U_Money);
                //更新总登陆次数
                user.U_LoginTimes += 1;
                //写入Cookie
                HttpCookie cookie = new HttpCookie("User");
                // The cookie named User holds UserName and UserId as sub-values; when CookieTime
                // is 0 or less no Expires is set, which makes it a session cookie, and a
                // CookieTime of 7 keeps it for seven days.
                cookie.Values["UserName"] = UserName;
                cookie.Values["UserId"] = user.U_Id.ToString();
                //设置Cookie有效时间
                if (CookieTime > 0)
                    cookie.Expires = DateTime.Now.AddDays(CookieTime);
                // Outside a web request HttpContext.Current is null and the cookie is skipped, but
                // the member's login updates are still saved.
                if (HttpContext.Current != null)
                    HttpContext.Current.Response.Cookies.Add(cookie);
                user.Save();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取会员等级
        /// </summary>
        /// <param name="uMoney">会员积分</param>
        /// <returns>会员等级</returns>
        private static string getUserLevel(int uMoney)
        {
            // _level tracks the highest threshold accepted so far and starts at -1, so an entry
            // with a threshold of 0 can still be accepted.
            string _lname = "";
            int _level = -1;
            EvroRen.Model.SiteEntity site = DoSite.GetSite();
            string[] lList = site.SiteLevel.Split('|');
            foreach (string s in lList)
            {
                int _point = Convert.ToInt32(s.Split('$')[1]);
                // An entry wins when the points reach its threshold and that threshold beats the
                // best one seen, so list order does not matter: with "New$0|Silver$50|Bronze$5"
                // and 20 points the result is "Bronze", and below every threshold the result is
                // empty.
                if (uMoney >= _point && _level < _point)
                {
                    _level = _point;
                    _lname = s.Split('$')[0];
                }
            }
            return _lname;
        }
        /// <summary>
        /// 获取会员积分
        /// </summary>
        /// <returns>会员积分</returns>
        private static int getUserMoney(int uId)
        {
            // Returns 0 both for an unknown member and for a member who has no points.
            UserEntity user = GetUser(uId);
            if (user != null)
                return user.U_Money;
            return 0;
        }
        /// <summary>
        /// 取得登陆赠送积分
        /// </summary>
        /// <returns></returns>
        private static int getLoginMoney()
        {
            SiteEntity site = DoSite.GetSite();
            // This is the second "|" field of SiteAddMoney; a value with only one field makes the
            // [1] index throw.
            return Convert.ToInt32(site.SiteAddMoney.Split('|')[1]);
        }
        /// <summary>
        /// 增加积分
        /// </summary>
        /// <param name="uId">会员Id</param>
        /// <param name="theMoney">要增加的积分</param>
        /// <returns></returns>
        public static bool AddMoney(int uId, int theMoney)
        {
            UserEntity user = new UserEntity();
            user.U_Id = uId;
            user.Retrieve();
            if (user.IsPersistent)
            {
                // theMoney is added as given, so a negative value takes points away, and the level
                // is not recomputed here.
                user.U_Money += theMoney;
                user.Save();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 编辑会员收藏
        /// </summary>
        /// <param name="uId">会员Id</param>
        /// <param name="uStore">歌手\专辑\音乐Id的组合</param>
        /// <param name="storeClass">类型Singer,Album,Music</param>
        /// <param name="isAdd">是添加还是删除(true:增加;false:删除)</param>
        /// <returns></returns>
        public static bool EditStore(int uId, string uStore, string storeClass, bool isAdd)
        {
            EvroRen.Model.UserEntity user = new UserEntity();
            user.U_Id = uId;
            user.Retrieve();
            if (user.IsPersistent)
            {
                // storeClass picks the list column; with any other value nothing changes, yet the
                // member is still saved and true is returned.
                switch (storeClass)
                {
                    case "Singer":
                        // Adding appends uStore as it is, and removing replaces "," + uStore with
                        // ",". With U_Singer ",5,12," and uStore "5,", removal gives ",12," and
                        // adding "7," gives ",5,12,7,"; this relies on uStore ending in a comma
                        // and the list starting with one.
                        if (isAdd)
                            user.U_Singer += uStore;
                        else
                            user.U_Singer = user.U_Singer.Replace("," + uStore, ",");
                        break;
                    case "Album":
                        if (isAdd)
                            user.U_Album += uStore;
                        else
                            user.U_Album = user.U_Album.Replace("," + uStore, ",");
                        break;
                    case "Music":
                        if (isAdd)
                            user.U_Music += uStore;
                        else
                            user.U_Music = user.U_Music.Replace("," + uStore, ",");
                    break;
                }
                user.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 取得会员记录数
        /// </summary>
        /// <returns>会员记录数</returns>
        public static int GetRowsNum()
        {
            Query query = new Query(typeof(UserEntity));
            query.SelectCount("U_Id", "COUNT");
            int rowsNum = (int)query.ExecuteScalar();
            return rowsNum;
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="uId">会员Id</param>
        /// <returns></returns>
        public static UserEntity GetUser(int uId)
        {
            UserEntity user = new UserEntity();
            user.U_Id = uId;
            user.Retrieve();
            // Null marks an unknown id, and callers such as getUserMoney test for it.
            if (user.IsPersistent)
                return user;
            return null;
        }
        #endregion
    }
}
