/*
 * Reads and updates rows of dbo.Users, keyed by UName. get returns a single Users object or null,
 * Pass rewrites only the Password column, and Update rewrites the profile columns. Each method
 * sends one SQL statement through SqlHelper, with text passed through SqlText.Escape.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GalsanoModel;

namespace FenneTec
{
    public class UserService
    {
        public static Users get(string UserName)
        {
            Users user = null;
            string sql = "";
            // An empty string switches to reading the whole table. null is not equal to "", so it
            // takes the first branch.
            if (UserName != "")
            {
                sql = "select * from dbo.Users where UName='" + SqlText.Escape(UserName) + "'";
            }
            else
            {
                sql = "select * from dbo.Users";
            }
            using (DataTable dt = SqlHelper.ExecuteDataTable(sql))
            {
                // Each row replaces user, so with several rows (as when UserName is empty) the
                // last row read is returned. No rows leaves user null.
                foreach (DataRow row in dt.Rows)
                {
                    user = new Users();
                    user.UID = Convert.ToInt32(row["UID"]);
                    user.UName = Convert.ToString(row["UName"]);
                    // Password is copied exactly as it is stored in the column.
                    user.Password = Convert.ToString(row["Password"]);
                    user.FullName = Convert.ToString(row["FullName"]);
                    user.Sex = Convert.ToInt32(row["Sex"]);
                    user.Phone = Convert.ToString(row["Phone"]);
                    user.Email = Convert.ToString(row["Email"]);
                    user.JobPosition = Convert.ToString(row["JobPosition"]);
                    user.hobby = Convert.ToString(row["hobby"]);
                    user.Url = Convert.ToString(row["Url"]);
                    user.MSN = Convert.ToString(row["MSN"]);
                    user.QQ = Convert.ToString(row["QQ"]);
                    user.Image = Convert.ToString(row["Image"]);
                    user.Remark = Convert.ToString(row["Remark"]);
                }
            }
            return user;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public static int Pass(string UName,string Password)
        {
            // Stores Password as given. A UName with no row changes nothing.
            string sql = "update dbo.Users set Password='" + SqlText.Escape(Password) + "' where UName='" + SqlText.Escape(UName) + "'";
            return SqlHelper.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 修改基本信息
        /// </summary>
        public static int Update(Users user)
        {
            // UID, UName and Password are not touched. The row is chosen by user.UName, and Sex is
            // concatenated as a number.
            string sql = "update dbo.Users set FullName='" + SqlText.Escape(user.FullName) + "',Sex=" + user.Sex + ",Phone='" + SqlText.Escape(user.Phone) + "',Email='" + SqlText.Escape(user.Email) + "',JobPosition='" + SqlText.Escape(user.JobPosition) + "',hobby='" + SqlText.Escape(user.hobby) + "',Url='" + SqlText.Escape(user.Url) + "',MSN='" + SqlText.Escape(user.MSN) + "',QQ='" + SqlText.Escape(user.QQ) + "',Image='" + SqlText.Escape(user.Image) + "',Remark='" + SqlText.Escape(user.Remark) + "' where UName='" + SqlText.Escape(user.UName) + "'";
            return SqlHelper.ExecuteNonQuery(sql);
        }
    }
}
