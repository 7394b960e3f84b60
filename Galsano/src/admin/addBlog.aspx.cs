/*
 * Creates or edits a blog post in the admin area, with the bid query value choosing the mode. A
 * nonzero bid loads that post into the form and saves with BlogUpdate, while a missing or 0 bid
 * adds a new post. Each post has a BlogW record, keyed by the post id, that holds its tag and an
 * extra URL. After a successful add, the title plus a link to Blogwz.aspx is posted to Tencent
 * Weibo and Sina Weibo when their configs (ids 1 and 2) have RID 1. Each sync attempt can fail on
 * its own without undoing the save.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QWeiboSDK;
using Open.Sina2SDK;
using log4net;

namespace Galsano.admin
{
    public partial class addBlog : admin
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(SinaSerive));
        protected string aid;
        /// <summary>
        /// One Sina client per page instance, built with the app key, secret and callback URL that
        /// it uses for the token exchange and for posting.
        /// </summary>
        SinaSerive serive = new SinaSerive("YOUR_APP_KEY", "YOUR_APP_SECRET", "http://blog.example/admin/sina.aspx");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                get();
            }
        }

        public void get()
        {
            // Convert.ToInt32 turns a missing bid into 0, which means a new post; a non-numeric
            // bid throws here.
            int bid = Convert.ToInt32(Request.QueryString["bid"]);
            if (bid != 0)
            {
                GalsanoModel.Blog lb = BelmeRo.BlogManager.BlogBID(bid);
                txtTitle.Text = lb.BTitle;
                editor_id.Value = lb.BContent;
                txtURL.Text = lb.Burl;
                // TID selects the category in DropDownType, and DID 1 ticks CheckBox_Blog; any
                // other DID leaves it unticked.
                DropDownType.SelectedValue = lb.TID.ToString();
                if (lb.DID == 1)
                {
                    CheckBox_Blog.Checked = true;
                }
                // A post may have no BlogW row, in which case the tag and weibo URL boxes stay
                // empty.
                GalsanoModel.BlogW bw = BelmeRo.BlogWManager.get_BID(lb.BID);
                if (bw != null)
                {
                    txtTag.Text = bw.Tag;
                    txtWeiUrl.Text = bw.Url;
                }
            }
        }

        protected void btnadd_Click(object sender, EventArgs e)
        {
            int bid = Convert.ToInt32(Request.QueryString["bid"]);
            if (bid != 0)
            {
                GalsanoModel.Blog lb = new GalsanoModel.Blog();

                lb.BID = bid;
                lb.BTitle = txtTitle.Text.Trim();
                lb.BContent = editor_id.Value;
                // On edit, single quotes become spaces, while a new post below has them removed,
                // so "it's" is saved as "it s" here and "its" there.
                lb.BContent = lb.BContent.Replace("'", " ");
                // Editing resets the author to the current admin and, on the next line, the time
                // to now.
                lb.BAuthor = Touser().UName;
                lb.BTime = System.DateTime.Now;
                // An empty source URL is stored as the fixed original-content label instead.
                if (txtURL.Text.Trim() != "")
                {
                    lb.Burl = txtURL.Text;
                }
                else
                {
                    lb.Burl = "本站原创";
                }
                lb.TID = Convert.ToInt32(DropDownType.SelectedItem.Value);
                if (CheckBox_Blog.Checked)
                {
                    lb.DID = 1;
                }
                else
                {
                    lb.DID = 0;
                }
                int a = BelmeRo.BlogManager.BlogUpdate(lb);
                if (a > 0)
                {
                    // Updates the existing BlogW row, or creates one with Liu starting at 0 if the
                    // post had none.
                    GalsanoModel.BlogW bw = BelmeRo.BlogWManager.get_BID(bid);
                    if (bw != null)
                    {
                        GalsanoModel.BlogW bww = new GalsanoModel.BlogW();
                        bww.BID = bid;
                        bww.Tag = txtTag.Text.Trim();
                        bww.Url = txtWeiUrl.Text.Trim();
                        BelmeRo.BlogWManager.update(bww);
                    }
                    else
                    {
                        GalsanoModel.BlogW bww = new GalsanoModel.BlogW();
                        bww.BID = bid;
                        bww.Tag = txtTag.Text.Trim();
                        bww.Liu = 0;
                        bww.Url = txtWeiUrl.Text.Trim();
                        BelmeRo.BlogWManager.add(bww);
                    }
                    Response.Write("<script>alert('修改成功');document.location.replace(location.href);</script>");
                }
                else
                {
                    Response.Write("<script>alert('修改失败,请检查数据库连接');document.location.replace(location.href);</script>");
                }
            }
            else
            {
                GalsanoModel.Blog lb = new GalsanoModel.Blog();
                string title = txtTitle.Text.Trim();
                lb.BTitle = title;
                lb.BContent = editor_id.Value.Replace("'", "");
                lb.BAuthor = Touser().UName;
                lb.BTime = System.DateTime.Now;
                if (txtURL.Text.Trim() != "")
                {
                    lb.Burl = txtURL.Text;
                }
                else
                {
                    lb.Burl = "本站原创";
                }
                lb.TID = Convert.ToInt32(DropDownType.SelectedItem.Value);
                if (CheckBox_Blog.Checked)
                {
                    lb.DID = 1;
                }
                else
                {
                    lb.DID = 0;
                }
                // The return value is used as the new post's id: it links the BlogW row and forms
                // the Blogwz.aspx?bid= address in the weibo posts, and a return of 0 or less is
                // treated as a failed add.
                int a = BelmeRo.BlogManager.BlogAdd(lb);
                if (a > 0)
                {
                    GalsanoModel.BlogW bw = new GalsanoModel.BlogW();
                    bw.BID = a;
                    bw.Tag = txtTag.Text.Trim();
                    bw.Liu = 0;
                    bw.Url = txtWeiUrl.Text.Trim();
                    BelmeRo.BlogWManager.add(bw);
                    // Each failed sync appends its own note to this message, so one alert reports
                    // the save and every sync that failed.
                    string info = "添加成功";
                    #region 同步到腾讯微博
                    try
                    {
                        GalsanoModel.QQWEIBO_Config c = BelmeRo.QQWEIBO_ConfigManager.get(1);
                        // RID 1 enables syncing for this account; a missing config throws inside
                        // the try and is reported as a Tencent sync failure.
                        if (c.RID == 1)
                        {
                            GalsanoModel.QQWEIBO q = BelmeRo.QQWEIBOManager.get(1);
                            if (q != null)
                            {
                                // Keys turns the stored key name and key pass into credentials,
                                // and IP.Value from the hidden field is sent with the post.
                                t tt = new t(Keys(q.KEYNAME, q.KEYPASS), "json");
                                string url = ",日志地址:http://" + HttpContext.Current.Request.Url.Host + "/Blogwz.aspx?bid=" + a;
                                // The title has &nbsp; removed and goes through ParseTags before
                                // the site link is appended; the Sina block below reuses this same
                                // cleaned title.
                                title = title.Replace("&nbsp;", "");
                                title = ParseTags(title);
                                tt.add(title + url, IP.Value, "", "");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        info += ",腾讯微博同步失败";
                    }
                    #endregion

                    #region 同步到新浪微博
                    try
                    {
                        GalsanoModel.QQWEIBO_Config c = BelmeRo.QQWEIBO_ConfigManager.get(2);
                        if (c != null && c.RID == 1)
                        {
                            GalsanoModel.QQWEIBO q = BelmeRo.QQWEIBOManager.get(2);
                            if (q != null)
                            {
                                // The stored KEYNAME is passed as the authorization code to obtain
                                // an access token before Statuses_Update posts the text.
                                serive.GetAccessTokenByAuthorizationCode("have", q.KEYNAME);
                                string url = ",日志地址:http://" + HttpContext.Current.Request.Url.Host + "/Blogwz.aspx?bid=" + a;
                                title = title.Replace("&nbsp;", "");
                                title = ParseTags(title);
                                serive.Statuses_Update(title + url);
                            }
                        }
                        
                    }
                    catch (Exception)
                    {
                        info += ",新浪微博同步失败";
                    }
                    #endregion
                    // The alert runs only after both sync attempts, and the page then reloads
                    // itself with location.replace.
                    Response.Write("<script>alert('" + info + "');document.location.replace(location.href);</script>");
                }
                else
                {
                    Response.Write("<script>alert('添加失败,请检查数据库连接');document.location.replace(location.href);</script>");
                }

            }
        }
    }
}
