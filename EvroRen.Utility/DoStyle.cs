/*
 * Maintains skin records: admin methods add, edit, delete and activate skins, and GetStyle fetches
 * one by id or the active one. The S_Using flag marks the active skin; SetUsing clears it on every
 * other skin and sets it on the chosen one in one transaction, and GetStyle(0) reads that flag
 * back.
 */
using PersistenceLayer;
using EvroRen.Model;

namespace EvroRen.Utility
{
    /// <summary>
    /// 皮肤管理类
    /// </summary>
    public class DoStyle
    {
        #region 皮肤管理
        /// <summary>
        /// 添加皮肤
        /// </summary>
        /// <param name="sName">皮肤名称</param>
        /// <param name="sPath">文件夹</param>
        /// <returns></returns>
        public static bool AddStyle(string sName, string sPath)
        {
            // No duplicate check is made, so every call inserts a new row and returns true.
            StyleEntity style = new StyleEntity();
            style.S_Name = sName;
            style.S_Path = sPath;
            style.Save();
            return true;
        }

        /// <summary>
        /// 编辑皮肤
        /// </summary>
        /// <param name="sId">唯一标识</param>
        /// <param name="sName">皮肤名称</param>
        /// <param name="sPath">文件夹</param>
        /// <returns></returns>
        public static bool EditStyle(int sId, string sName, string sPath)
        {
            StyleEntity style = new StyleEntity();
            style.S_Id = sId;
            style.Retrieve();
            // An unknown id returns false without writing anything.
            if (style.IsPersistent)
            {
                style.S_Name = sName;
                style.S_Path = sPath;
                style.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除皮肤
        /// </summary>
        /// <param name="sId">唯一标识</param>
        /// <returns></returns>
        public static bool DelStyle(int sId)
        {
            StyleEntity style = new StyleEntity();
            style.S_Id = sId;
            style.S_Using = false;
            style.Retrieve();
            // A missing id returns false; otherwise the row is deleted with a direct call, outside
            // any transaction.
            if (style.IsPersistent)
            {
                style.Delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置启用皮肤
        /// </summary>
        /// <param name="sId">唯一标识</param>
        /// <returns></returns>
        public static bool SetUsing(int sId)
        {
            StyleEntity style = new StyleEntity();
            style.S_Id = sId;
            style.Retrieve();
            if (style.IsPersistent)
            {
                Transaction trans = new Transaction();
                UpdateCriteria update = new UpdateCriteria(typeof(StyleEntity));
                Condition condition = update.GetNewCondition();
                // The bulk update clears S_Using on every skin except this id, and the save below
                // sets it on this one; because both are processed together, the chosen skin ends
                // up as the only one flagged.
                condition.AddNotEqualTo("S_Id", sId);
                update.AddAttributeForUpdate("S_Using", false);
                trans.AddUpdateCriteria(update);
                style.S_Using = true;
                trans.AddSaveObject(style);
                trans.Process();
                return true;
            }
            return false;
        }
        #endregion

        #region 前台显示
        /// <summary>
        /// 取得皮肤
        /// </summary>
        /// <param name="sId">唯一表示(0表示启用的皮肤)</param>
        /// <returns></returns>
        public static StyleEntity GetStyle(int sId)
        {
            RetrieveCriteria criteria = new RetrieveCriteria(typeof(StyleEntity));
            Condition condition = criteria.GetNewCondition();
            // Id 0 selects by the S_Using flag, so GetStyle(0) returns the active skin; any other
            // id matches that skin whatever its flag holds. Null comes back when nothing matches.
            if (sId == 0)
                condition.AddEqualTo("S_Using", true);
            else
                condition.AddEqualTo("S_Id", sId);
            EntityObject eo = criteria.AsEntity();
            if (eo != null)
                return (StyleEntity)eo;
            return null;
        }
        #endregion

    }
}
