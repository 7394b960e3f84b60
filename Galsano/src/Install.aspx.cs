/*
 * Drives a setup wizard in three steps. Each probe method tries a file operation in one location
 * and returns 可写 when it does not throw, or 不可写 when it does. button_Click runs all six probes and
 * shows Panel2 only when all of them pass. btnpz_Click writes a ConnectionString value into the
 * appSettings section of Web.config, and after a successful save it enables btnanzhuang and
 * disables itself. btnanzhuang_Click then passes the trimmed user name and the hashed password to
 * InstallManager.to.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Galsano.Base;
using BelmeRo;
using GalsanoModel;
using Galsano.admin;
using System.Xml;






namespace Galsano
{
    public partial class Install : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Methods

        /// <summary>
        /// ///检测根目录Admin权限
        /// </summary>
        public string Admin()
        { 
            string s = null;
            try
            {
                // Any exception from this attempt gives 不可写, so the result shows whether the call
                // failed but not why it failed.
                string path = Server.MapPath("admin/readme.txt");
                FileUpdate.FileCreate(path);//创建文件.. 
                s = "可写";
            }

            catch (Exception)
            {
                s = "不可写";
            }
            return s;
        }

        /// <summary>
        /// ///检测根目录music权限
        /// </summary>
        public string music()
        {
            string s = null;
            try
            {
                string path = Server.MapPath("music/readme.txt");
                FileUpdate.FileCreate(path);//创建文件.. 
                s = "可写";
            }
            catch (Exception)
            {
                s = "不可写";
            }
            return s;

        }

        /// <summary>
        /// ///检测根目录myfile权限
        /// </summary>
        public string myfile()
        {
            string s = null;
            try
            {
                string path = Server.MapPath("myfile/readme.txt");
                FileUpdate.FileCreate(path);//创建文件.. 
                s = "可写";
            }
            catch (Exception)
            {
                s = "不可写";
            }
            return s;
        }

        /// <summary>
        /// 检测根目录photos权限
        /// </summary>
        public string photos()
        {
            string s = null;
            try
            {
                string path = Server.MapPath("photos/readme.txt");
                FileUpdate.FileCreate(path);//创建文件.. 
                s = "可写";
            }
            catch (Exception)
            {
                s = "不可写";
            }

            return s;
        }



        /// <summary>
        /// 检测web.config文件权限
        /// </summary>
        public string web()
        {
            string s = null;
            try
            {
                string path = Server.MapPath("Web.config");
                FileUpdate.FileAdd(path, "");//只检测可写,不改动内容(改动Web.config会重启应用)
                s = "可写";
            }
            catch (Exception)
            {
                s = "不可写";
            }

            return s;
        }

        /// <summary>
        /// /检测Rss.xml文件权限
        /// </summary>
        public string rss()
        {

            string s = null;
            try
            {
                string path = Server.MapPath("Rss.xml");
                FileUpdate.FileAdd(path, " ");
                s = "可写";
            }
            catch (Exception)
            {
                s = "不可写";
            }
            return s;

        }

        #endregion

        #region Event
        /// <summary>
        /// 下一步
        /// </summary>
        protected void button_Click(object sender, EventArgs e)
        {
            // Each call here runs its file probe again instead of reusing an earlier result; &&
            // stops at the first failure, so the probes after it are skipped.
            if (Admin() == "可写" && photos() == "可写" && rss() == "可写" && web() == "可写" && myfile() == "可写" && music() == "可写")
            {
                Panel1.Visible = false;
                Panel2.Visible = true;
            }
            else
            {
                Response.Write("<script>alert('请检查权限是否配置正确')</script>");
            }


        }

        protected void btnanzhuang_Click(object sender, EventArgs e)
        {
            // Both inputs are trimmed, and the password goes through CommBase.PassHash with a null
            // second argument. No return value is checked, so the panels switch as soon as the
            // call returns without throwing.
            BelmeRo.InstallManager.to(txtUserName.Text.Trim(), CommBase.PassHash(txtUserPass.Text.Trim(), null));
            Panel2.Visible = false;
            Label1.Visible = true;
        }

        protected void btnpz_Click(object sender, EventArgs e)
        {
            //网站已安装(数据库可用)时不能再修改数据库配置
            try
            {
                // A non-null settings object counts as "installed" and ends the handler. Any
                // exception from the query is swallowed and treated as "not installed", so
                // configuration continues.
                if (WebInfoManager.get() != null)
                {
                    Response.Write("<script>alert('网站已经安装,不能再修改数据库配置')</script>");
                    return;
                }
            }
            catch (Exception)
            {
            }
            string path = Server.MapPath("Web.config");
            string attribute;
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                xmldoc.Load(path);
            }
            catch
            {
                Response.Write("<script>alert('读文件时错误,请检查 Web.config 文件是否存在!')</script>");
                return;
            }

            // Only direct children of the root are searched, and the break below leaves the loop
            // after the first appSettings element, so any later appSettings section is left
            // unchanged.
            XmlNodeList Xmlnode = xmldoc.DocumentElement.ChildNodes;
            foreach (XmlNode xe in Xmlnode)
            {
                if (xe.Name == "appSettings")
                {

                    XmlNodeList nodelist = xe.SelectNodes("add");
                    if (nodelist.Count > 0)
                    {
                        //循环遍历<appSettings>节点下的所有子节点 
                        foreach (XmlElement node in nodelist)
                        {
                            // An add element that has no key attribute makes this line throw,
                            // because nothing here catches it. Only the entry keyed
                            // ConnectionString is rewritten.
                            attribute = node.Attributes["key"].InnerXml;
                            switch (attribute)
                            {
                                case "ConnectionString":
                                    // Example: host h, name blog, user u and password p give "Data
                                    // Source=h;Initial Catalog=blog;User Id=u;Password=p;". If no
                                    // such entry exists, nothing is rewritten, yet the file is
                                    // still saved and the buttons still switch.
                                    node.Attributes["value"].Value = "Data Source=" + txthost.Text.Trim() + ";Initial Catalog=" + txtdbname.Text.Trim() + ";User Id=" + txtdbuser.Text.Trim() + ";Password=" + txtdbpass.Text.Trim() + ";";
                                    
                                    break;
                            }
                        }
                    }
                    break;

                }
            }
            try
            {
                // The buttons switch only when Save does not throw; if it throws, they keep their
                // state and an alert is written instead.
                xmldoc.Save(path);//保存修改后的XML文档 
                btnanzhuang.Enabled = true;
                btnpz.Enabled = false;
            }
            catch
            {
                Response.Write("<script>alert('写文件时错误,请检查 Web.config 文件是否存在!')</script>");
                return;
            }
        }
        #endregion


     }
}
