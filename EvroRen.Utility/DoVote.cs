/*
 * Stores polls whose options sit in V_Items as carriage-return-separated text and whose tallies
 * sit in V_VoteData as one "|"-separated count per option, in the same order. AddVote builds a
 * zero tally sized to the options. EditVote accepts new option text only when the option count
 * stays the same, so the tallies still line up. AddData adds a submitted tally string to the
 * stored one while holding a lock.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using PersistenceLayer;
using EvroRen.Model;

namespace EvroRen.Utility
{
    /// <summary>
    /// 投票管理类
    /// </summary>
    public class DoVote
    {
        #region 投票管理
        /// <summary>
        /// 添加投票
        /// </summary>
        /// <param name="vTitle">标题</param>
        /// <param name="vItems">选项</param>
        /// <param name="vMultiple">复选</param>
        /// <returns></returns>
        public static bool AddVote(string vTitle, string vItems, bool vMultiple)
        {
            // Only leading and trailing carriage returns are stripped, so blank lines at either
            // end do not become empty options.
            vItems = vItems.TrimStart('\r').TrimEnd('\r');
            string[] arr = vItems.Split('\r');
            string vData = "0";
            // The loop writes one zero per option, so three options give "0|0|0".
            for (int i = 1; i < arr.Length; i++)
                vData += "|0";
            VoteEntity vote = new VoteEntity();
            vote.V_Title = vTitle;
            vote.V_Items = vItems;
            vote.V_VoteData = vData;
            vote.V_Multiple = vMultiple;
            vote.Save();
            return true;
        }

        /// <summary>
        /// 编辑投票
        /// </summary>
        /// <param name="vId">唯一标识</param>
        /// <param name="vTitle">标题</param>
        /// <param name="vItems">选项</param>
        /// <param name="vMultiple">复选</param>
        /// <returns></returns>
        public static bool EditVote(int vId, string vTitle, string vItems, bool vMultiple)
        {
            vItems = vItems.TrimStart('\r').TrimEnd('\r');
            VoteEntity vote = new VoteEntity();
            vote.V_Id = vId;
            vote.Retrieve();
            // An unknown id, or new option text whose count differs from the stored count, returns
            // false and leaves the poll as it was; equal counts keep each tally at its index, and
            // V_VoteData is not rewritten here.
            if (vote.IsPersistent)
            {
                //检验新选项与原选项是否在数量上一致，若不一致则不可编辑
                if (vItems.Split('\r').Length == vote.V_Items.Split('\r').Length)
                {
                    vote.V_Title = vTitle;
                    vote.V_Items = vItems;
                    vote.V_Multiple = vMultiple;
                    vote.Save();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 投票数据叠加
        /// </summary>
        /// <param name="vId">唯一标识</param>
        /// <param name="vData">求叠加数据</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool AddData(int vId, string vData)
        {
            // Synchronized on a static method locks on the type, so calls within this process run
            // one at a time and no two read, add and save sequences overlap.
            string[] arr;
            string data = "";
            VoteEntity vote = new VoteEntity();
            vote.V_Id = vId;
            vote.Retrieve();
            if (vote.IsPersistent)
            {
                //数据叠加
                arr = vote.V_VoteData.Split('|');
                // vData must carry at least as many "|" fields as the stored tally, and any extra
                // fields are ignored; a stored "3|1|0" plus a vData of "1|0|1" gives "4|1|1".
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = (Convert.ToInt32(arr[i]) + Convert.ToInt32(vData.Split('|')[i])).ToString();
                    data += arr[i] + "|";
                }
                // This removes the separator that the loop adds after the last count.
                data = data.TrimEnd('|');
                vote.V_VoteData = data;
                vote.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除投票
        /// </summary>
        /// <param name="vId">唯一标识</param>
        /// <returns></returns>
        public static bool DelVote(int vId)
        {
            VoteEntity vote = new VoteEntity();
            vote.V_Id  = vId;
            vote.Retrieve();
            if (vote.IsPersistent)
            {
                vote.Delete();
                return true;
            }
            return false;
        }
        #endregion
        #region 前台显示
        /// <summary>
        /// 取得投票列表(最新在前)
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMultiVote()
        {
            Query query = new Query(typeof(VoteEntity));
            query.AddAttribute(AttributeType.ALL_ATTRIBUTES);
            // Sorting by V_Id descending puts the highest ids first, and no row limit is applied.
            query.OrderBy("V_Id", false);
            return query.Execute();
        }

        /// <summary>
        /// 得到单个投票
        /// </summary>
        /// <param name="vId">唯一表识</param>
        /// <returns></returns>
        public static VoteEntity GetVote(int vId)
        {
            VoteEntity vote = new VoteEntity();
            vote.V_Id = vId;
            vote.Retrieve();
            // Null marks an unknown id.
            if (vote.IsPersistent)
                return vote;
            return null;
        }
        #endregion
    }
}
