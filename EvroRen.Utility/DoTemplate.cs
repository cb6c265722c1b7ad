/*
 * Maintains template records, each tagged by a T_Class value (the doc comments list Root, Singer
 * and Album), with add, edit, delete, activate and lookup methods. Unlike skins, templates are
 * activated per class: SetUsing clears T_Using only on other templates of the same class, so each
 * class can hold its own active template. GetTemplate combines a choice between id and active flag
 * with an optional class filter.
 */
using PersistenceLayer;
using EvroRen.Model;

namespace EvroRen.Utility
{
    /// <summary>
    /// 模板管理类
    /// </summary>
    public class DoTemplate
    {
        #region 模板管理
        /// <summary>
        /// 添加模板
        /// </summary>
        /// <param name="tName">名称</param>
        /// <param name="tPath">目录</param>
        /// <param name="tClass">类型(总站模板=Root;歌手模板=Singer;专辑模板=Album)</param>
        /// <param name="tPic">预览图片</param>
        /// <returns></returns>
        public static bool AddTemplate(string tName, string tPath, string tClass, string tPic)
        {
            // The insert is unconditional: no check is made on name or class, and the result is
            // always true.
            TemplateEntity template = new TemplateEntity();
            template.T_Name = tName;
            template.T_Path = tPath;
            template.T_Class = tClass;
            template.T_Pic = tPic;
            template.Save();
            return true;
        }

        /// <summary>
        /// 编辑模板
        /// </summary>
        /// <param name="tId">唯一标识</param>
        /// <param name="tName">名称</param>
        /// <param name="tPath">目录</param>
        /// <param name="tClass">类型(总站模板=Root;歌手模板=Singer;专辑模板=Album)</param>
        /// <param name="tPic">预览图片</param>
        /// <returns></returns>
        public static bool EditTemplate(int tId, string tName, string tPath, string tClass, string tPic)
        {
            TemplateEntity template = new TemplateEntity();
            template.T_Id = tId;
            template.Retrieve();
            // An unknown id returns false; otherwise all four fields are overwritten, T_Class
            // included, which moves the template into another class group for SetUsing and
            // GetTemplate.
            if (template.IsPersistent)
            {
                template.T_Name = tName;
                template.T_Path = tPath;
                template.T_Class = tClass;
                template.T_Pic = tPic;
                template.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="tId">唯一标识</param>
        /// <returns></returns>
        public static bool DelTemplate(int tId)
        {
            TemplateEntity template = new TemplateEntity();
            template.T_Id = tId;
            template.T_Using = false;
            template.Retrieve();
            // A missing id returns false; otherwise the row is deleted with a direct call and no
            // transaction.
            if (template.IsPersistent)
            {
                template.Delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置启用模板
        /// </summary>
        /// <param name="tId">唯一标识</param>
        /// <returns></returns>
        public static bool SetUsing(int tId)
        {
            TemplateEntity template = new TemplateEntity();
            template.T_Id = tId;
            template.Retrieve();
            if (template.IsPersistent)
            {
                Transaction trans = new Transaction();
                UpdateCriteria update = new UpdateCriteria(typeof(TemplateEntity));
                Condition condition = update.GetNewCondition();
                // The bulk update targets templates that have a different id but the same T_Class
                // as the retrieved one, so activating a Singer template clears only the other
                // Singer templates; it runs in one transaction with the save that sets this
                // template's flag.
                condition.AddNotEqualTo("T_Id", tId);
                condition.AddEqualTo("T_Class", template.T_Class);
                update.AddAttributeForUpdate("T_Using", false);
                trans.AddUpdateCriteria(update);
                template.T_Using = true;
                trans.AddSaveObject(template);
                trans.Process();
                return true;
            }
            return false;
        }
        #endregion

        #region 前台显示
        /// <summary>
        /// 取得模板
        /// </summary>
        /// <param name="tId">唯一标识</param>
        /// <param name="tClass">类型(总站模板=Root;歌手模板=Singer;专辑模板=Album)</param>
        /// <returns></returns>
        public static TemplateEntity GetTemplate(int tId,string tClass)
        {
            RetrieveCriteria criteria = new RetrieveCriteria(typeof(TemplateEntity));
            Condition condition = criteria.GetNewCondition();
            // A tId of 0 selects by T_Using and any other value selects by exact id, while an
            // empty tClass adds no class filter; for example GetTemplate(0, "Album") returns the
            // active Album template, and GetTemplate(0, "") returns whichever active template
            // AsEntity yields first.
            if (tId == 0)
                condition.AddEqualTo("T_Using", true);
            else
                condition.AddEqualTo("T_Id", tId);
            if (tClass != string.Empty)
                condition.AddEqualTo("T_Class", tClass);
            EntityObject eo = criteria.AsEntity();
            if (eo != null)
                return (TemplateEntity)eo;
            return null;
        }
        #endregion
    }
}
