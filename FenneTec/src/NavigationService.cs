/*
 * Maps rows of the Navigation table to Navigation objects and runs parameterized insert, update
 * and delete statements against that table through SqlHelper. Reads go through the private select
 * helper, which fills a DataTable and copies five columns of each row into a new object. Insert
 * and update share the Parameters helper, which builds the same five parameters for both
 * statements. The methods are static and keep no state between calls; each SqlHelper call opens
 * its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GalsanoModel;
using System.Collections.Generic;

namespace FenneTec
{
    public class NavigationService
    {
        /// <summary>
        /// 根据编号查询导航
        /// </summary>
        public static Navigation NavId(int NID)
        {
            IList<Navigation> ilist = select("select * from Navigation where NID=@NID", new SqlParameter("@NID", NID));
            // An unknown NID gives an empty list and therefore null rather than an exception, so
            // callers must check the result.
            return ilist.Count > 0 ? ilist[0] : null;
        }
        /// <summary>
        /// 按排序查询所有导航
        /// </summary>
        public static IList<Navigation> Navigationselect()
        {
            // Sorting by Npid and then NID groups entries that share a parent. For example, rows
            // (NID 3, Npid 0), (NID 1, Npid 2) and (NID 2, Npid 0) come back in the order 2, 3, 1.
            return select("select * from Navigation order by Npid,NID");
        }
        /// <summary>
        /// 删除导航
        /// </summary>
        public static int NavigationDel(int NID)
        {
            // Returns the number of rows removed, which is 0 when no row has that NID.
            return SqlHelper.ExecuteNonQuery("delete from Navigation where NID=@NID", new SqlParameter("@NID", NID));
        }
        /// <summary>
        /// 修改导航
        /// </summary>
        public static int NavigationEditSQL(Navigation nav)
        {
            string sql = "update Navigation set Nname=@Nname,Nurl=@Nurl,Npid=@Npid,Visble=@Visble where NID=@NID";
            // Parameters also supplies @NID, which the WHERE clause uses to pick the single row to
            // change.
            return SqlHelper.ExecuteNonQuery(sql, Parameters(nav));
        }
        /// <summary>
        /// 添加导航
        /// </summary>
        public static int NavigationAdd(Navigation nav)
        {
            string sql = "insert into Navigation(Nname,Nurl,Npid,Visble) values(@Nname,@Nurl,@Npid,@Visble)";
            // Returns the affected row count from ExecuteNonQuery. The @NID parameter is passed
            // but does not appear in this statement.
            return SqlHelper.ExecuteNonQuery(sql, Parameters(nav));
        }

        /// <summary>
        /// A new array is built on each call because a SqlParameter can belong to only one
        /// command's parameter collection at a time.
        /// </summary>
        private static SqlParameter[] Parameters(Navigation nav)
        {
            return new SqlParameter[] {
                new SqlParameter("@NID", nav.NID),
                new SqlParameter("@Nname", nav.Nname),
                new SqlParameter("@Nurl", nav.Nurl),
                new SqlParameter("@Npid", nav.Npid),
                new SqlParameter("@Visble", nav.Visble) };
        }

        /// <summary>
        /// The params array lets NavId pass one filter parameter while Navigationselect passes
        /// none.
        /// </summary>
        private static IList<Navigation> select(string sql, params SqlParameter[] parms)
        {
            IList<Navigation> ilist = new List<Navigation>();
            // The table is disposed once its rows have been copied into the list, and the returned
            // objects do not depend on it.
            using (DataTable dt = SqlHelper.ExecuteDataTable(sql, parms))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Navigation nav = new Navigation();
                    // A NULL in NID, Npid or Visble makes Convert.ToInt32 throw, whereas a NULL
                    // Nname or Nurl becomes an empty string.
                    nav.NID = Convert.ToInt32(dr["NID"]);
                    nav.Nname = Convert.ToString(dr["Nname"]);
                    nav.Nurl = Convert.ToString(dr["Nurl"]);
                    nav.Npid = Convert.ToInt32(dr["Npid"]);
                    nav.Visble = Convert.ToInt32(dr["Visble"]);
                    ilist.Add(nav);
                }
            }
            return ilist;
        }
    }
}
