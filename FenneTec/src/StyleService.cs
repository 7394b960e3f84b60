/*
 * Keeps the site's style name in the single Styles row with SID 1, which InstallService seeds as
 * Black. get reads that row and update rewrites its name.
 */
using System;
using GalsanoModel;
using System.Data;
using System.Data.SqlClient;

namespace FenneTec
{
    public  class StyleService
    {
        //查询样式
        public static Styles get()
        {
            // Null if the row with SID 1 is missing, for example before installation.
            Styles s=null;
            string str = "select * from Styles where SID=1";
           using (DataTable t= SqlHelper.ExecuteDataTable(str))
           {
               foreach (DataRow r in t.Rows)
               {
                   s = new Styles();
                   s.SID =Convert.ToInt32(r["SID"]);
                   s.StyleName=Convert.ToString(r["StyleName"]);
               }
           }
            return s;
        }
        //更新样式
        public static int update(string name)
        {
            // Any string is accepted; nothing checks it against a list of styles.
            string str = "update Styles set StyleName='" + SqlText.Quote(name) + "' where SID=1";
            return SqlHelper.ExecuteNonQuery(str);
        }
    }
}
