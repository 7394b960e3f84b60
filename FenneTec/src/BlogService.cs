/*
 * Maps rows of the Blog table to Blog objects and writes changes back through SqlHelper. The five
 * read methods repeat the same ten-column mapping, so a column added to Blog must be mapped in
 * each of them. BlogAdd inserts a row and returns the identity read back in the same batch.
 * BlogUpdate and the Blod* methods change chosen columns of one row, BlogDel removes one row, and
 * BlogType moves every article of a TID to TID 0. Integer arguments are concatenated as digits,
 * and text goes through SqlText.Escape.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GalsanoModel;
using System.Collections.Generic;

namespace FenneTec
{
    public class BlogService
    {
        /// <summary>
        /// 获得所以文章信息
        /// </summary>
        public static IList<Blog> get()
        {
            IList<Blog> ilist = new List<Blog>();
            // Newest first by BTime, and rows of every DID value are included.
            string sql = "select * from dbo.Blog order by BTime desc";
            using (DataTable dt = SqlHelper.ExecuteDataTable(sql))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Blog blog = new Blog();
                    blog.BID = Convert.ToInt32(dr["BID"]);
                    blog.BTitle = Convert.ToString(dr["BTitle"]);
                    blog.BContent = Convert.ToString(dr["BContent"]);
                    blog.BAuthor = Convert.ToString(dr["BAuthor"]);
                    blog.BTime = Convert.ToDateTime(dr["BTime"]);
                    blog.Burl = Convert.ToString(dr["Burl"]);
                    blog.TID = Convert.ToInt32(dr["TID"]);
                    blog.DID = Convert.ToInt32(dr["DID"]);
                    blog.Tops = Convert.ToInt32(dr["Tops"]);
                    blog.Ons = Convert.ToInt32(dr["Ons"]);
                    ilist.Add(blog);
                }
            }
            return ilist;
        }
        /// <summary>
        /// 根据标题或内容进行查询
        /// </summary>
        public static IList<Blog> get(string Name)
        {
            IList<Blog> ilist = new List<Blog>();
            // Name is searched as a substring of the title or body. An empty Name gives '%%',
            // which matches every row whose BTitle or BContent is not null.
            string sql = "select * from dbo.Blog where BTitle like '%" + SqlText.Escape(Name) + "%' or BContent like '%" + SqlText.Escape(Name) + "%'  order by BTime desc";
            using (DataTable dt = SqlHelper.ExecuteDataTable(sql))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Blog blog = new Blog();
                    blog.BID = Convert.ToInt32(dr["BID"]);
                    blog.BTitle = Convert.ToString(dr["BTitle"]);
                    blog.BContent = Convert.ToString(dr["BContent"]);
                    blog.BAuthor = Convert.ToString(dr["BAuthor"]);
                    blog.BTime = Convert.ToDateTime(dr["BTime"]);
                    blog.Burl = Convert.ToString(dr["Burl"]);
                    blog.TID = Convert.ToInt32(dr["TID"]);
                    blog.DID = Convert.ToInt32(dr["DID"]);
                    blog.Tops = Convert.ToInt32(dr["Tops"]);
                    blog.Ons = Convert.ToInt32(dr["Ons"]);
                    ilist.Add(blog);
                }
            }
            return ilist;
        }
        /// <summary>
        /// 获得DID为1的文章，再按时间补足最新的DID为0的文章至十条
        /// </summary>
        public static IList<Blog> gets()
        {
            IList<Blog> ilist = new List<Blog>();
            // First pass: all DID=1 rows, with no ORDER BY. They are placed ahead of the filler
            // rows added below.
            string sql = "select * from dbo.Blog  where DID=1";
            DataTable dt = SqlHelper.ExecuteDataTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                Blog blog = new Blog();
                blog.BID = Convert.ToInt32(dr["BID"]);
                blog.BTitle = Convert.ToString(dr["BTitle"]);
                blog.BContent = Convert.ToString(dr["BContent"]);
                blog.BAuthor = Convert.ToString(dr["BAuthor"]);
                blog.BTime = Convert.ToDateTime(dr["BTime"]);
                blog.Burl = Convert.ToString(dr["Burl"]);
                blog.TID = Convert.ToInt32(dr["TID"]);
                blog.DID = Convert.ToInt32(dr["DID"]);
                blog.Tops = Convert.ToInt32(dr["Tops"]);
                blog.Ons = Convert.ToInt32(dr["Ons"]);
                ilist.Add(blog);
            }
            // Fills the list up to ten in total. For example, 3 DID=1 rows give top 7, so at most
            // 7 DID=0 rows follow; 12 DID=1 rows give -2, which is clamped to 0.
            int top = 10 - dt.Rows.Count;
            if (top < 0)
            {
                top = 0;
            }
            // 'top 0' returns no rows. So when the first pass already reached ten, the list holds
            // only DID=1 rows, and it can hold more than ten.
            string sqls = "select  top " + top + " * from dbo.Blog where DID=0 order by BTime desc";
            using (DataTable dts = SqlHelper.ExecuteDataTable(sqls))
            {
                foreach (DataRow dr in dts.Rows)
                {
                    Blog blog = new Blog();
                    blog.BID = Convert.ToInt32(dr["BID"]);
                    blog.BTitle = Convert.ToString(dr["BTitle"]);
                    blog.BContent = Convert.ToString(dr["BContent"]);
                    blog.BAuthor = Convert.ToString(dr["BAuthor"]);
                    blog.BTime = Convert.ToDateTime(dr["BTime"]);
                    blog.Burl = Convert.ToString(dr["Burl"]);
                    blog.TID = Convert.ToInt32(dr["TID"]);
                    blog.DID = Convert.ToInt32(dr["DID"]);
                    blog.Tops = Convert.ToInt32(dr["Tops"]);
                    blog.Ons = Convert.ToInt32(dr["Ons"]);
                    ilist.Add(blog);
                }
            }
            return ilist;
        }
        /// <summary>
        /// 文章添加到数据库中
        /// </summary>
        public static int BlogAdd(Blog log)
        {
            // Tops and Ons are not set here. The trailing 'select @@identity' runs in the same
            // batch as the insert, so ExecuteScalar gets the @@identity value right after it, and
            // that value is returned as an int.
            string sql = "insert into Blog(BTitle,BContent,BAuthor,BTime,Burl,TID,DID) values('" + SqlText.Escape(log.BTitle) + "','" + SqlText.Escape(log.BContent) + "','" + SqlText.Escape(log.BAuthor) + "','" + log.BTime.ToString("s") + "','" + SqlText.Escape(log.Burl) + "'," + log.TID + "," + log.DID + ") select @@identity";
            return Convert.ToInt32(SqlHelper.ExecuteScalar(sql));
        }
        /// <summary>
        /// 根据分类编号查文章
        /// </summary>
        public static IList<Blog> BlogTID(int TID)
        {
            IList<Blog> ilist = new List<Blog>();
            // There is no ORDER BY, and a TID with no articles gives an empty list.
            string sql = "select * from Blog where TID=" + TID;
            using (DataTable dt = SqlHelper.ExecuteDataTable(sql))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Blog blog = new Blog();
                    blog.BID = Convert.ToInt32(dr["BID"]);
                    blog.BTitle = Convert.ToString(dr["BTitle"]);
                    blog.BContent = Convert.ToString(dr["BContent"]);
                    blog.BAuthor = Convert.ToString(dr["BAuthor"]);
                    blog.BTime = Convert.ToDateTime(dr["BTime"]);
                    blog.Burl = Convert.ToString(dr["Burl"]);
                    blog.TID = Convert.ToInt32(dr["TID"]);
                    blog.DID = Convert.ToInt32(dr["DID"]);
                    blog.Tops = Convert.ToInt32(dr["Tops"]);
                    blog.Ons = Convert.ToInt32(dr["Ons"]);
                    ilist.Add(blog);
                }
            }
            return ilist;
        }
        /// <summary>
        /// 根据编号查询文章
        /// </summary>
        public static Blog BlogBID(int BID)
        {
            // The Blog is created before the query, so a BID with no row still returns a Blog,
            // with fields as the Blog constructor leaves them. Callers cannot test for null to
            // detect a miss.
            Blog blog=new Blog();
            string sql="select * from Blog where BID="+BID;
            using (DataTable dt = SqlHelper.ExecuteDataTable(sql))
            {
                // Each row overwrites the same object, so if several rows matched, the last one
                // read wins.
                foreach (DataRow dr in dt.Rows)
                {
                    blog.BID = Convert.ToInt32(dr["BID"]);
                    blog.BTitle = Convert.ToString(dr["BTitle"]);
                    blog.BContent = Convert.ToString(dr["BContent"]);
                    blog.BAuthor = Convert.ToString(dr["BAuthor"]);
                    blog.BTime = Convert.ToDateTime(dr["BTime"]);
                    blog.Burl = Convert.ToString(dr["Burl"]);
                    blog.TID = Convert.ToInt32(dr["TID"]);
                    blog.DID = Convert.ToInt32(dr["DID"]);
                    blog.Tops = Convert.ToInt32(dr["Tops"]);
                    blog.Ons = Convert.ToInt32(dr["Ons"]);
                }
            }
            return blog;
        }
        /// <summary>
        /// 根据编号删除文章
        /// </summary>
        public static int BlogDel(int BID)
        {
            // Only the Blog row is removed. BlogR and BlogW rows with the same BID are removed
            // only by their own services' delete methods.
            string sql = "delete from Blog where BID=" + BID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 修改文章
        /// </summary>
        public static int BlogUpdate(Blog log)
        {
            // BAuthor, BTime, Tops and Ons are left unchanged. The row is chosen by log.BID, so a
            // BID with no row updates nothing.
            string sql = "update Blog set BTitle='" + SqlText.Escape(log.BTitle) + "',BContent='" + SqlText.Escape(log.BContent) + "',Burl='" + SqlText.Escape(log.Burl) + "',TID=" + log.TID + ",DID=" + log.DID + " where BID=" + log.BID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 放入回收站
        /// </summary>
        /// <param name="DID">判断</param>
        public static int BlodDID(int BID,int DID)
        {
            // Writes the given DID as is. gets() picks up only DID=1 and DID=0 rows; rows with
            // other values appear only in get(), get(string), BlogTID and BlogBID.
            string sql = "update Blog set DID=" + DID + " where BID=" + BID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 只顶文章
        /// </summary>
        public static int BlodTop(int BID, int Tops)
        {
            // Stores the passed value rather than adding to it. None of the reads here sort or
            // filter by Tops.
            string sql = "update Blog set Tops=" + Tops + " where BID=" + BID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        public static int BlodOn(int BID, int Ons)
        {
            // Same pattern as BlodTop, applied to the Ons column.
            string sql = "update Blog set Ons=" + Ons + " where BID=" + BID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
        public static int BlogType(int TID)
        {
            // Moves every article of this TID to TID 0 and returns SqlHelper's result. Passing 0
            // rewrites TID 0 rows to 0.
            string sql = "update Blog set TID=0 where TID=" + TID;
            return SqlHelper.ExecuteNonQuery(sql);
        }
    }
}
