/*
 * Lists, adds and deletes rows of the Sxin table as Sxin objects, sending one SQL statement per
 * call through SqlHelper.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GalsanoModel;
using System.Collections.Generic;

namespace FenneTec
{
    public class SxinService
    {
        /// <summary>
        /// 获得所有随笔信息，按时间倒序
        /// </summary>
        public static IList<Sxin> get()
        {
            IList<Sxin> ilist = new List<Sxin>();
            // Newest first by STime; an empty table gives an empty list.
            string sql = "select * from Sxin order by STime desc";
            DataTable dt = SqlHelper.ExecuteDataTable(sql);
            foreach (DataRow row in dt.Rows)
            {
                Sxin s = new Sxin();
                s.SID = Convert.ToInt32(row["SID"]);
                s.SContent = Convert.ToString(row["SContent"]);
                s.STime = Convert.ToDateTime(row["STime"]);
                s.SDz = Convert.ToString(row["SDz"]);
                ilist.Add(s);
            }
            return ilist;
        }
        /// <summary>
        /// 随笔信息的添加
        /// </summary>
        public static int add(Sxin s)
        {
            // SID is not supplied. STime uses the "s" pattern, so fractional seconds are not
            // stored.
            string sql = "insert into Sxin(SContent, STime, SDz) values('" + SqlText.Escape(s.SContent) + "', '" + s.STime.ToString("s") + "','" + SqlText.Escape(s.SDz) + "')";
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 根据SID删除一个指定的随笔
        /// </summary>
        public static int delete(int SID)
        {
            // A SID with no row deletes nothing.
            string sql = "delete Sxin where SID=" + SID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
    }
}
