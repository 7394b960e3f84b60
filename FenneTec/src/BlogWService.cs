/*
 * Stores and looks up BlogW rows, each tied to an article by BID and found either by that BID or
 * by its Url. The two lookups read through a SqlDataReader, keep only the first row, and return
 * null when nothing matches. The writes go through SqlHelper.ExecuteNonQuery, with text passed
 * through SqlText.Escape.
 */
using System;
using System.Data.SqlClient;
using GalsanoModel;

namespace FenneTec
{
    public class BlogWService
    {
        /// <summary>
        /// 根据BID查询文章预览
        /// </summary>
        public static BlogW get_BID(int BID)
        {
            BlogW blogw = null;
            string sql = "select * from BlogW where BID=" + BID;
            SqlDataReader dr = SqlHelper.ExecuteReader(sql);
            // Only the first matching row is read. With no ORDER BY, which row comes first is up
            // to the database.
            if (dr.Read())
            {
                blogw = new BlogW();
                blogw.WID = Convert.ToInt32(dr["WID"]);
                blogw.BID = Convert.ToInt32(dr["BID"]);
                blogw.Tag = Convert.ToString(dr["Tag"]);
                blogw.Liu = Convert.ToInt32(dr["Liu"]);
                blogw.Url = Convert.ToString(dr["Url"]);
            }
            // The reader is closed before returning, whether or not a row was found.
            dr.Close();
            return blogw;
        }
        /// <summary>
        /// 添加一个文章预览
        /// </summary>
        public static int add(BlogW w)
        {
            // WID is not supplied. Liu is taken from the object, so a new preview starts at
            // whatever count the caller sets.
            string sql = "insert into BlogW(BID, Tag, Liu, Url) values(" + w.BID + ", '" + SqlText.Escape(w.Tag) + "', " + w.Liu + ", '" + SqlText.Escape(w.Url) + "')";
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 根据文章编号删除文章预览
        /// </summary>
        public static int delete(int BID)
        {
            string sql = "delete BlogW where BID=" + BID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 修改一个预览
        /// </summary>
        public static int update(BlogW w)
        {
            // Rows are matched by BID, not WID, so every preview row of the article gets the same
            // Tag and Url. Liu is left alone.
            string sql = "update BlogW set Tag='" + SqlText.Escape(w.Tag) + "',Url='" + SqlText.Escape(w.Url) + "' where BID=" + w.BID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 根据文章编号更新预览的浏览量
        /// </summary>
        public static int update_Liu(int BID)
        {
            // The increment happens inside one UPDATE, so the count is never read into the program
            // first. An article with no preview row changes nothing.
            string sql = "update BlogW set Liu=Liu+1 where BID=" + BID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 根据URL查询文章预览
        /// </summary>
        public static BlogW get_URL(string url)
        {
            BlogW blogw = null;
            // Url is cast to varchar(8000) before the equality test. Only its first 8000
            // characters take part, and the comparison is done on varchar values.
            string sql = "select * from BlogW where cast(Url as varchar(8000))='" + SqlText.Escape(url) + "'";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql);
            if (dr.Read())
            {
                blogw = new BlogW();
                blogw.WID = Convert.ToInt32(dr["WID"]);
                blogw.BID = Convert.ToInt32(dr["BID"]);
                blogw.Tag = Convert.ToString(dr["Tag"]);
                blogw.Liu = Convert.ToInt32(dr["Liu"]);
                blogw.Url = Convert.ToString(dr["Url"]);
            }
            dr.Close();
            return blogw;
        }
    }
}
