/*
 * Rebuilds Rss.xml from the blog list when btnrss is clicked. del removes the channel elements, r
 * appends a fresh channel holding the site name, a host link and the remark, and the loop then
 * adds one item per blog. Every step loads and saves the file on its own, so they must run in this
 * order: the items go into the first channel found, which is the one r just wrote.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using BelmeRo;
using GalsanoModel;

namespace Galsano.admin
{
    public partial class Rss : System.Web.UI.Page
    {
        /// <summary>
        /// Each method assigns this field again before using it, so it holds only the document
        /// loaded most recently.
        /// </summary>
        public XmlDocument xmlDoc;
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }


        protected void btnrss_Click(object sender, EventArgs e)
        {
            del();
            string host = HttpContext.Current.Request.Url.Host;
            r(host);
     
            foreach (Blog bloginfo in BlogManager.get())
            {     //bloginfo(表的Entity)
                // The file is loaded and saved once per blog, so each pass sees the items written
                // by earlier passes; n blogs mean n load/save pairs.
                string path = Server.MapPath("~/Rss.xml");

                xmlDoc = new XmlDocument();
                //装载XML文件.. 
                xmlDoc.Load(path);
                XmlNode rootele = xmlDoc.SelectSingleNode("rss");
                // SelectSingleNode returns the first channel, which after del and r is the new
                // one.
                XmlNode channel = rootele.SelectSingleNode("channel");
                XmlElement subele = xmlDoc.CreateElement("item");

                XmlElement title = xmlDoc.CreateElement("title");
                title.InnerText = bloginfo.BTitle;
                subele.AppendChild(title);

                XmlElement link = xmlDoc.CreateElement("link");
                link.InnerText = "http://" + host + "/Blogwz.aspx?bid=" + bloginfo.BID;
                subele.AppendChild(link);

                XmlElement author = xmlDoc.CreateElement("author");
                author.InnerText = bloginfo.BAuthor;
                subele.AppendChild(author);

                XmlElement date = xmlDoc.CreateElement("pubDate");
                // BTime.ToString() follows the server's current culture, so the date format
                // depends on it.
                date.InnerText = bloginfo.BTime.ToString();
                subele.AppendChild(date);

                XmlElement _content = xmlDoc.CreateElement("description");
                _content.InnerText = bloginfo.BContent;
                subele.AppendChild(_content);

                //字段结束.. 
                channel.AppendChild(subele);
                //进行添加.. 
                xmlDoc.Save(path);
            }
        }

        /// <summary>
        /// 清除列表
        /// </summary>
        public void del()
        {
            string path = Server.MapPath("~/Rss.xml");
            xmlDoc = new XmlDocument();
            //装载XML文件.. 
            xmlDoc.Load(path);
            XmlNode rootNode = xmlDoc.SelectSingleNode("rss");
            //选择根节点，进行删除. 
            XmlNodeList node = xmlDoc.SelectNodes("//channel");
            foreach (XmlNode nodelist in node)
            {
                rootNode.RemoveChild(nodelist);
            }
            //再次进行保存操作.. 
            xmlDoc.Save(path);
        }

        /// <summary>
        /// 增加频道描述
        /// </summary>
        public void r(string url)
        {
            string path = Server.MapPath("~/Rss.xml");
            xmlDoc = new XmlDocument();
            //装载XML文件.. 
            xmlDoc.Load(path);
            //获取根节点... 
            XmlNode rootNode = xmlDoc.SelectSingleNode("rss");
            XmlElement tab = xmlDoc.CreateElement("channel");
            XmlElement title = xmlDoc.CreateElement("title");
            title.InnerText = WebInfoManager.get().WebName;
            tab.AppendChild(title);
            XmlElement link = xmlDoc.CreateElement("link");
            link.InnerText = "http://" + url;
            tab.AppendChild(link);
            XmlElement description = xmlDoc.CreateElement("description");
            description.InnerText = WebInfoManager.get().Remark;
            tab.AppendChild(description);

            rootNode.AppendChild(tab);
            xmlDoc.Save(path);
        }



    }
}
