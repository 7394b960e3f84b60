/*
 * Tracks a site visit counter in the WebIP row with ID 1: get reads it, and Update adds 1 to it in
 * the database.
 */
using System;
using GalsanoModel;
using System.Data.SqlClient;
namespace FenneTec
{
    public  class WebIPService
    {
        //查询网站访问的次数
        public static WebIP get()
        {
            // Stays null if the row with ID 1 does not exist.
            WebIP w = null;
            string str = "select * from WebIP where ID=1";
            SqlDataReader sr = SqlHelper.ExecuteReader(str);
            if (sr.Read())
            {
                w = new WebIP();
                w.ID = Convert.ToInt32(sr["ID"]);
                w.IPNum = Convert.ToInt32(sr["IPNum"]);
            }
            sr.Close();
            return w;
        }
        //添加访问次数
        public static int Update()
        {
            // The increment happens inside a single UPDATE, so the server adds 1 to the stored
            // value rather than writing back a value read earlier. For example, 41 becomes 42.
            string str = "update WebIP set IPNum=IPNum+1 where ID=1";
            return SqlHelper.ExecuteNonQuery(str);
        }
    }
}
