/*
 * Reads and rewrites the site settings row in WebInfos. get copies every column into a WebInfo
 * object, and Update writes all of them back by WID. Fields left unset on the passed object are
 * written too, so callers normally call get, change the fields they need, then call Update.
 */
using System;
using GalsanoModel;
using System.Data;
using System.Data.SqlClient;
namespace FenneTec
{
    public  class WebInfoService
    {
        //查询网站基本信息
        public static WebInfo get()
        {
            // Null when the table is empty.
            WebInfo w = null;
            string str = "select * from WebInfos";
            using (DataTable t= SqlHelper.ExecuteDataTable(str))
            {
                // The query has no WHERE clause, so if several rows existed the last one read
                // would be returned; InstallService seeds only WID 1.
                foreach (DataRow r in t.Rows)
                {
                    w = new WebInfo();
                    w.WID = Convert.ToInt32(r["WID"]);
                    w.WebName = Convert.ToString(r["WebName"]);
                    w.TitleName = Convert.ToString(r["TitleName"]);
                    w.music = Convert.ToString(r["music"]);
                    w.WebKeys = Convert.ToString(r["WebKeys"]);
                    w.WebIcp = Convert.ToString(r["WebIcp"]);
                    w.Remark = Convert.ToString(r["Remark"]);
                    w.WebUrl = Convert.ToString(r["WebUrl"]);
                    // Convert.ToInt32 throws on DBNull, and the schema lets Visble be NULL, though
                    // installation seeds it as 0. Nullable text columns such as WContent come back
                    // as empty strings through Convert.ToString.
                    w.Visble =Convert.ToInt32(r["Visble"]);
                    w.WCause = Convert.ToString(r["WCause"]);
                    w.WContent = Convert.ToString(r["WContent"]);
                }
            }
            return w;
        }
        //修改网站基本信息
        public static int Update(WebInfo web)
        {
            // Visble and WID are ints and go in unquoted, while each text field goes through
            // SqlText.Quote inside single quotes. Every column is overwritten, including WContent,
            // which installation leaves NULL.
            string str = "Update WebInfos set WebName='" + SqlText.Quote(web.WebName) + "',WebUrl='" + SqlText.Quote(web.WebUrl) + "',music='" + SqlText.Quote(web.music) + "',WebKeys='" + SqlText.Quote(web.WebKeys) + "',WebIcp='" + SqlText.Quote(web.WebIcp) + "',WCause='" + SqlText.Quote(web.WCause) + "',Visble=" + web.Visble + ",TitleName='" + SqlText.Quote(web.TitleName) + "',Remark='" + SqlText.Quote(web.Remark) + "',WContent='" + SqlText.Quote(web.WContent) + "' where WID=" + web.WID;
            return SqlHelper.ExecuteNonQuery(str);
        }
    }
}
