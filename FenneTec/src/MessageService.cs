/*
 * Reads and maintains rows of the Message table. add inserts a new entry, and Update stores
 * RContent together with an RVisble value on an existing one. Each method sends one SQL statement
 * through SqlHelper, with text passed through SqlText.Escape.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GalsanoModel;
using System.Collections.Generic;

namespace FenneTec
{
    public class MessageService
    {
        public static IList<Message> select()
        {
            IList<Message> ilist = new List<Message>();
            // There is no ORDER BY and no filter on RVisble, so every row is returned in database
            // order.
            string sql = "select * from Message";
            using (DataTable dt = SqlHelper.ExecuteDataTable(sql))
            {
                foreach (DataRow row in dt.Rows)
                {
                    Message mess = new Message();
                    mess.MID = Convert.ToInt32(row["MID"]);
                    mess.IP = Convert.ToString(row["IP"]);
                    mess.MContent = Convert.ToString(row["MContent"]);
                    mess.MTime = Convert.ToDateTime(row["MTime"]);
                    mess.RContent = Convert.ToString(row["RContent"]);
                    mess.RVisble = Convert.ToInt32(row["RVisble"]);
                    ilist.Add(mess);
                }
            }
            return ilist;
        }
        /// <summary>
        /// 删除指定的留言
        /// </summary>
        public static int delete(int MID)
        {
            string sql = "delete from Message where MID=" + MID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 修改回复
        /// </summary>
        public static int Update(int MID, string content, int visble)
        {
            // Replaces both RContent and RVisble for one MID; visble is concatenated as a number.
            // A MID with no row changes nothing.
            string sql = "update Message set RContent='" + SqlText.Escape(content) + "',RVisble=" + visble + " where MID=" + MID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 添加留言
        /// </summary>
        public static int add(Message mess)
        {
            // Only IP, MContent and MTime are written, and MTime uses the "s" pattern without
            // fractional seconds. MID, RContent and RVisble are left to the database.
            string sql = "insert into Message(IP,MContent,MTime) values('" + SqlText.Escape(mess.IP) + "','" + SqlText.Escape(mess.MContent) + "','" + mess.MTime.ToString("s") + "')";
            return SqlHelper.ExecuteNonQuery(sql);
        }

    }
}
