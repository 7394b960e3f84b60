/*
 * Lists, adds, edits and deletes rows of the Links table, mapping each to a Links object. Each
 * method sends one SQL statement through SqlHelper, with text fields passed through SqlText.Escape
 * and LID concatenated as digits.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GalsanoModel;
using System.Collections.Generic;

namespace FenneTec
{
    public class LinkService
    {
        static public IList<Links> get()
        {
            IList<Links> ilist = new List<Links>();
            // There is no ORDER BY, so the list follows database order. An empty table gives an
            // empty list.
            string sql = "select * from Links";
            DataTable dt = SqlHelper.ExecuteDataTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                Links link = new Links();
                link.LID = Convert.ToInt32(dr["LID"]);
                link.LName = Convert.ToString(dr["LName"]);
                link.Lurl = Convert.ToString(dr["Lurl"]);
                link.LDesc = Convert.ToString(dr["LDesc"]);
                ilist.Add(link);
            }
            return ilist;
        }

        /// <summary>
        /// 添加一个友情连接
        /// </summary>
        static public int add(Links link)
        {
            // LID is not supplied; only the three text columns are written.
            string sql = "insert into Links(LName, Lurl, LDesc) values('" + SqlText.Escape(link.LName) + "', '" + SqlText.Escape(link.Lurl) + "', '" + SqlText.Escape(link.LDesc) + "')";
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 修改一个友情连接
        /// </summary>
        static public int Update(Links link)
        {
            // All three text columns are overwritten, so a field meant to stay unchanged must be
            // passed with its current value. The row is chosen by link.LID.
            string sql = "Update Links set LName='"+SqlText.Escape(link.LName)+"',Lurl='"+SqlText.Escape(link.Lurl)+"',LDesc='"+SqlText.Escape(link.LDesc)+"' where LID="+link.LID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 删除指定的一个连接
        /// </summary>
        static public int delete(int LID)
        {
            string sql = "delete Links where LID=" + LID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
    }
}
