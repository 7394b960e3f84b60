/*
 * Stores and fetches QQWEIBO rows keyed by KID through SqlHelper. add, Update and delete return
 * ExecuteNonQuery's result, and get reads a single row with a data reader. The caller always
 * supplies KID, since the table has no IDENTITY column.
 */
using System;
using GalsanoModel;
using System.Data.SqlClient;
namespace FenneTec
{
   public class QQWEIBOService
    {
       //添加
       public static int add(QQWEIBO qq)
       {
           // KID is an int and goes in unquoted; the three text fields go through SqlText.Quote
           // inside single quotes.
           string str = "insert into dbo.QQWEIBO(KID, KEYNAME, KEYPASS, QQ) values("+qq.KID+", '"+SqlText.Quote(qq.KEYNAME)+"', '"+SqlText.Quote(qq.KEYPASS)+"', '"+SqlText.Quote(qq.QQ)+"')";
          return SqlHelper.ExecuteNonQuery(str);
       }
       //修改
       public static int Update(QQWEIBO qq)
       {
           // Only the three text columns change; KID selects the row and is never rewritten.
           string str = "update dbo.QQWEIBO set KEYNAME='" + SqlText.Quote(qq.KEYNAME) + "',KEYPASS='" + SqlText.Quote(qq.KEYPASS) + "',QQ='" + SqlText.Quote(qq.QQ) + "' where KID=" + qq.KID;
           return SqlHelper.ExecuteNonQuery(str);
       }
       //删除
       public static int delete(int KID)
       {
           // T-SQL accepts DELETE without FROM, so this removes every row whose KID matches.
           string str = "delete dbo.QQWEIBO where KID=" + KID;
           return SqlHelper.ExecuteNonQuery(str);
       }
       //根据ID查询
       public static QQWEIBO get(int KID)
       {
           QQWEIBO qq = null;
           string str = "select * from dbo.QQWEIBO where KID=" + KID;
           // The using block closes the reader even if one of the Convert calls throws.
           using (SqlDataReader r = SqlHelper.ExecuteReader(str))
           {
               // Only the first matching row is used. With no match, qq stays null.
               if (r.Read())
               {
                   qq = new QQWEIBO();
                   qq.KID = Convert.ToInt32(r["KID"]);
                   qq.KEYNAME = Convert.ToString(r["KEYNAME"]);
                   qq.KEYPASS = Convert.ToString(r["KEYPASS"]);
                   qq.QQ = Convert.ToString(r["QQ"]);
               }
           }
           return qq;
       }

    }
}
