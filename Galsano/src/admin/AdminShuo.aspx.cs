/*
 * Backs an admin page that publishes short posts and manages the list of them. Publishing first
 * saves the post through SxinManager. Only when add returns a value above -1 does it try to
 * forward the text to Tencent Weibo (config and account record 1) and then to Sina Weibo (record
 * 2). Each forward runs in its own try block, so one failing does not stop the other. The grid
 * handlers add a delete confirmation to each row and, on the del command, delete by id and rebind
 * the grid.
 */
using System;
using System.Web.UI.WebControls;
using GalsanoModel;
using BelmeRo;
using QWeiboSDK; //腾讯微博
using Open.Sina2SDK; //新浪微博
using log4net;

namespace Galsano.admin
{
    public partial class AdminShuo : admin
    {
        private ILog logger = LogManager.GetLogger(typeof(SinaSerive));
        /// <summary>
        /// Created with each page instance; btnfabu_Click reuses it to set a token from the stored
        /// Sina account and post with it.
        /// </summary>
        SinaSerive serive = new SinaSerive("YOUR_APP_KEY", "YOUR_APP_SECRET", "http://blog.example/admin/sina.aspx");

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        //发布说说
        protected void btnfabu_Click(object sender, EventArgs e)
        {
            Sxin shuo = new Sxin();
            string strNews = editor_id.Value.Trim();
            // Single quotes become spaces, so the stored post and every forwarded copy carry
            // spaces in their place.
            strNews = strNews.Replace("'", " ");        
            shuo.SContent = strNews;
            shuo.STime = DateTime.Now;
            shuo.SDz = "本站发布";
            int target = SxinManager.add(shuo);
            // A result of -1 or lower counts as a failed save; nothing is forwarded and no alert
            // is written.
            if (target > -1)
            {
                string info = "发布成功";
                try
                {
                    //腾讯
                    QQWEIBO_Config weibo_config = QQWEIBO_ConfigManager.get(1);
                    // SID equal to 1 turns forwarding on and any other value skips it. A missing
                    // config row makes this line throw, which the catch below reports as a sync
                    // failure.
                    if (weibo_config.SID == 1)
                    {
                        QQWEIBO entity = QQWEIBOManager.get(1);
                        if (entity != null)
                        {
                            t tt = new t(Keys(entity.KEYNAME, entity.KEYPASS), "json");
                            // &nbsp; is stripped and ParseTags applied only after the post was
                            // stored, so these changes reach the forwarded copies but not the
                            // saved one.
                            strNews = strNews.Replace("&nbsp;", "");
                            strNews = ParseTags(strNews);
                            tt.add(strNews, IP.Value, "", "");
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception in the Tencent branch only adds a note to the alert; the Sina
                    // branch below still runs.
                    info += ",腾讯微博同步失败";
                }

                try
                {
                    QQWEIBO_Config weibo_config = QQWEIBO_ConfigManager.get(2);
                    if (weibo_config.SID == 1)
                    {
                        QQWEIBO entity = QQWEIBOManager.get(2);
                        if (entity != null)
                        {
                            // The KEYNAME of record 2 goes in the second argument with an empty
                            // code. sina.aspx stores the access token in KEYNAME.
                            serive.GetAccessTokenByAuthorizationCode("", entity.KEYNAME);
                            strNews = strNews.Replace("&nbsp;", "");
                            strNews = ParseTags(strNews);
                            serive.Statuses_Update(strNews);
                        }
                    }
                }
                catch (Exception)
                {
                    info += ",新浪微博同步失败";
                }

                // After the alert, the current URL is loaded again as a GET, so refreshing the
                // page does not post the form a second time.
                Response.Write("<script>alert('" + info + "');document.location.replace(location.href);</script>");     
            }
        }
        protected void GridView_shuo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton imbtn = e.Row.FindControl("LinkBtnDel") as LinkButton;
                // Each data row's delete link asks for confirmation in the browser; returning
                // false cancels the postback.
                imbtn.Attributes.Add("onclick", "return   confirm('您确定要删除该项吗?');");
            }
        }
        protected void GridView_shuo_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "del")
            {
                int id = Convert.ToInt32(e.CommandArgument);
                SxinManager.delete(id);

                // Clearing and then resetting DataSourceID makes the grid read ObjectData_shuo
                // again, so the deleted row is gone from the list.
                GridView_shuo.DataSourceID = "";
                GridView_shuo.DataSourceID = "ObjectData_shuo";
                GridView_shuo.DataBind();
            }
        }
    }
}
