/*
 * Reads and updates QQWEIBO_Config rows, each holding an ID with RID and SID integers;
 * InstallService seeds ID 1 and ID 2. Both methods build their SQL from int values only, so
 * nothing needs quoting.
 */
using System;
using GalsanoModel;
using System.Data.SqlClient;
namespace FenneTec
{
    public class QQWEIBO_ConfigService
    {
        //修改
        public static int update(QQWEIBO_Config con)
        {
            // Only RID and SID change; ID selects the row, and an ID with no row changes nothing.
            string str = "update dbo.QQWEIBO_Config set RID=" + con.RID + ",[SID]=" + con.SID + " where ID=" + con.ID + " ";
            return SqlHelper.ExecuteNonQuery(str);
        }
        //根据ID得到配置
        public static QQWEIBO_Config get(int ID)
        {
            QQWEIBO_Config q = null;
            string str = "select * from dbo.QQWEIBO_Config where ID=" + ID+"";
            using (SqlDataReader r = SqlHelper.ExecuteReader(str))
            {
                // Stays null when ID matches no row.
                if (r.Read())
                {
                    q = new QQWEIBO_Config();
                    q.ID = Convert.ToInt32(r["ID"]);
                    q.RID = Convert.ToInt32(r["RID"]);
                    q.SID = Convert.ToInt32(r["SID"]);

                }
            }
            return q;
        }
    }
}
