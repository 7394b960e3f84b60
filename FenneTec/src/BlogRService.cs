/*
 * Reads and writes rows of the BlogR table, each mapped to a BlogR object. Every method builds one
 * SQL string and hands it to SqlHelper. Integers are concatenated as digits, and text goes through
 * SqlText.Escape. Reads return plain lists, and writes return SqlHelper's result for the
 * statement.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GalsanoModel;
using System.Collections.Generic;

namespace FenneTec
{
    public class BlogRService
    {
        public static IList<BlogR> get(int BID)
        {
            IList<BlogR> ilist = new List<BlogR>();
            // There is no ORDER BY, so rows come back in whatever order the database returns them.
            // No match gives an empty list, not null.
            string sql = "select * from BlogR where BID=" + BID;
            DataTable dt = SqlHelper.ExecuteDataTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                BlogR  r = new BlogR();
                r.RID = Convert.ToInt32(dr["RID"]);
                r.BID = Convert.ToInt32(dr["BID"]);
                r.RAuthor = Convert.ToString(dr["RAuthor"]);
                r.RTime = Convert.ToDateTime(dr["RTime"]);
                // Convert.ToString turns a database null into an empty string, while the
                // Convert.ToInt32 and Convert.ToDateTime calls above throw on one.
                r.RContent = Convert.ToString(dr["RContent"]);
                r.RIP = Convert.ToString(dr["RIP"]);
                r.RDz = Convert.ToString(dr["RDz"]);
                r.AContent = Convert.ToString(dr["AContent"]);
                ilist.Add(r);
            }
            return ilist;
        }
        /// <summary>
        /// 删除评论
        /// </summary>
        public static int delete(int RID)
        {
            string sql="delete BlogR where RID="+RID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 根据文章删除评论
        /// </summary>
        public static int delete_BID(int BID)
        {
            // Removes every comment row with this BID, not just one.
            string sql = "delete BlogR where BID=" + BID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 添加评论
        /// </summary>
        public static int add(BlogR r)
        {
            // RID is not supplied. RTime is written with the "s" pattern (yyyy-MM-ddTHH:mm:ss),
            // which drops fractional seconds and any time-zone offset.
            string sql = "insert into BlogR(BID, RAuthor, RTime, RContent, RIP, RDz, AContent) values(" + r.BID + ",'" + SqlText.Escape(r.RAuthor) + "', '" + r.RTime.ToString("s") + "', '" + SqlText.Escape(r.RContent) + "', '" + SqlText.Escape(r.RIP) + "', '" + SqlText.Escape(r.RDz) + "','" + SqlText.Escape(r.AContent) + "')";
            return SqlHelper.ExecuteNonQuery(sql);
        }
        public static int update(int RID, string AContent)
        {
            // Only AContent changes; a RID with no row updates nothing.
            string sql = "update BlogR set AContent='" + SqlText.Escape(AContent) + "' where RID=" + RID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
    }
}
