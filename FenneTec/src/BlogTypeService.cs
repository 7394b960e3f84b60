/*
 * Maps the BlogType table to BlogTypes objects. Each static method builds one SQL string and
 * passes it to SqlHelper. Queries read their rows through a DataTable, and writes return the
 * result of ExecuteNonQuery. No state is kept between calls, so the methods can run in any order.
 * InstallService creates the table and seeds it with one type.
 */
using System;
using System.Collections.Generic;
using GalsanoModel;
using System.Data;
using System.Data.SqlClient;

namespace FenneTec
{
    public  class BlogTypeService
    {
        //<summary>
        //查询所有类型
        //</summary>
        public static IList<BlogTypes> get()
        {
            // Starts empty, so a table with no rows yields an empty list rather than null.
            IList<BlogTypes> L=new List<BlogTypes>();
            string str = "select * from BlogType";
            // The using block disposes the DataTable after its values have been assigned to the
            // BlogTypes objects in the list.
            using (DataTable t= SqlHelper.ExecuteDataTable(str))
            {
                foreach (DataRow r in t.Rows)
                {
                    BlogTypes Type = new BlogTypes();
                    // Convert.ToInt32 throws on DBNull, but the schema declares TID NOT NULL.
                    Type.TID = Convert.ToInt32(r["TID"]);
                    Type.TName = Convert.ToString(r["TName"]);
                    L.Add(Type);
                }
            }
            return L;
        }
        //添加类型
        public static int BlogTypeAdd(string TName)
        {
            // TName goes through SqlText.Quote and sits inside single quotes. TID is left out
            // because the schema makes it an IDENTITY column that the server assigns.
            string str = "insert into BlogType(TName) values('" + SqlText.Quote(TName) + "')";
            return SqlHelper.ExecuteNonQuery(str);
        }
        //删除类型
        public static int BlogTypeDel(int TID)
        {
            // TID is an int, so it is concatenated without quotes. An unknown TID deletes nothing
            // rather than raising an error.
            string str = "delete from BlogType where TID=" + TID;
            return SqlHelper.ExecuteNonQuery(str);
        }
        //修改类型
        public static int BlogTypeUpdate(BlogTypes type)
        {
            // Both the new name and the key come from the passed object. A TID with no row updates
            // nothing.
            string str = "update BlogType set TName='" + SqlText.Quote(type.TName) + "' where TID=" + type.TID;
            return SqlHelper.ExecuteNonQuery(str);
        }
        //根据TID查询一条类型
        public static BlogTypes BlogTypeTID(int TID)
        {
            // Stays null when no row matches, so callers must check for null.
            BlogTypes Type=null;
            string str = "select * from BlogType where TID=" + TID;
            using (DataTable t= SqlHelper.ExecuteDataTable(str))
            {
                // TID is the primary key, so at most one row comes back. If several did, each pass
                // would overwrite Type and the last row would win.
                foreach (DataRow r in t.Rows)
                {
                    Type = new BlogTypes();
                    Type.TID = Convert.ToInt32(r["TID"]);
                    Type.TName = Convert.ToString(r["TName"]);
                }
            }
            return Type;

        }
    }
}
