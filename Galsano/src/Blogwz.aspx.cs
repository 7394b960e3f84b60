/*
 * Shows one blog post selected by the bid query value. On the first load it fills the article
 * body, tag links and vote counts and lists the comments; the theme's header and footer are added
 * on every request. The two vote buttons read the current count back out of their own text, store
 * that count plus one, and set a per-post cookie that blocks a second vote of either kind for 30
 * days. Posting a comment blanks out angle brackets, slashes and quotes, saves the comment with an
 * empty reply, and rebuilds the comment list. Bad input is caught and answered with a script
 * alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BelmeRo;
using GalsanoModel;
using Galsano.Base;

namespace Galsano
{
    public partial class Blogwz : CommBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int BID = 0;
                try
                {
                    // An absent bid converts to 0, while a non-numeric one throws FormatException.
                    // Any exception from here, from get or from pl ends in the alert below.
                    BID = Convert.ToInt32(Request.QueryString["bid"]);
                    get(BID);
                    pl(BID);
                }
                catch (Exception)
                {
                    Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
                }

            }
            // This runs outside the IsPostBack check because dynamically added controls are not
            // restored from view state and must be added again on every request.
            loaduc();
        }

        #region methodes
        /// <summary>
        /// 评论数据
        /// </summary>
        public void pl(int BID)
        {
            // pl only appends to plnr, so the caller must clear plnr first; btnR_Click does this
            // before reloading the list.
            foreach (BlogR r in BlogRManager.get(BID))
            {
                ///判断不为空
                if (r.AContent != "")
                {

                    // A stored reply is shown right-aligned under the comment. A comment without a
                    // reply instead gets a red not-yet-replied marker, and its tooltip gets an IP:
                    // prefix. A null AContent also takes this branch, because null is not equal to
                    // "".
                    plnr.InnerHtml = plnr.InnerHtml + "<li style='margin-top: 10px'><b>评论人</b>:" + r.RAuthor + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<b>评论时间</b>:" + r.RTime + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<b>来自</b>:<span title='" + r.RIP + "'>" + r.RDz + "</span></li><li style='margin-top: 10px'>" + r.RContent + "</li>" + "<li style='text-align: right'><b>回复内容</b>:" + r.AContent + "</li>" + "<hr />";
                }
                else
                { 
                    //为空
                    plnr.InnerHtml = plnr.InnerHtml + "<li style='margin-top: 10px'><b>评论人</b>:" + r.RAuthor + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<b>评论时间</b>:" + r.RTime + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<b>来自</b>:<span title='IP:" + r.RIP + "'>" + r.RDz + "</span></li><li style='margin-top: 10px'>" + r.RContent + "</li>" + "<li style='text-align: right'><b>回复内容</b>:<b style='color:red'>暂未回复</b></li>" + "<hr />";
                }
            }
        }
        private void loaduc()
        {

            // The current style name selects the folder. For example, the name blue loads
            // Theme/blue/Control/header.ascx into HD and the footer control into DB.
            Styles f = StyleManager.get();
            string n = f.StyleName;
            //控件对象左(上)
            System.Web.UI.Control hd = Page.LoadControl("Theme/" + n + "/Control/header.ascx");
            //控件对象右(下)
            System.Web.UI.Control db = Page.LoadControl("Theme/" + n + "/Control/footer.ascx");
            HD.Controls.Add(hd);
            DB.Controls.Add(db);

        }
        public void get(int bid)
        {
            string script= "<!-- JiaThis Button BEGIN --><br><div id='ckepop'><a href='http://www.jiathis.com/share' class='jiathis jiathis_txt' target='_blank'><img style='margin-left:18px' src='http://v2.jiathis.com/code/images/btn/v1/jiathis1.gif' border='0' /></a><a class='jiathis_counter_style_margin:3px 0 0 2px'></a></div><script type='text/javascript' src='http://v2.jiathis.com/code/jia.js' charset='utf-8'></script><!-- JiaThis Button END -->";
            // The post comes from BlogManager. The BlogW record, which may be absent, supplies the
            // comma-separated tags.
            Blog b = BlogManager.BlogBID(bid);
            BlogW w = BlogWManager.get_BID(bid);
            if (w != null)
            {
                // update_Liu is called only when a BlogW record exists, and it runs on each first
                // load of the page.
                BlogWManager.update_Liu(bid);
                string tags = "";
                string[] Tag = w.Tag.Split(',');
                if (Tag.Length > 0)
                {
                    for (int i = 0; i < Tag.Length; i++)
                    {
                        // Each tag links to Blogs.aspx with the tag URL-encoded in the wd value
                        // and shown raw as the link text. A comma is placed before every link.
                        tags = tags + ",<a href='Blogs.aspx?wd=" + Server.UrlEncode(Tag[i]) + "' target='_blank' class='graylink'>" + Tag[i] + "</a>";
                    }
                    // This removes the single leading comma. For example, tags a,b build
                    // ",<a>a</a>,<a>b</a>", which becomes "<a>a</a>,<a>b</a>".
                    tags = tags.Substring(1);
                    html.InnerHtml = b.BContent + "<br /><br /><br /><p>&nbsp;&nbsp;&nbsp;&nbsp;关键字:" + tags + "</p>"+script;
                }
                else {
                    html.InnerHtml = b.BContent + "<br /><br /><br /><p>&nbsp;&nbsp;&nbsp;&nbsp;关键字:暂无数据</p>"+script;

                }
            }
            else
            {
                // A post without a BlogW record shows the fixed no-keywords text after its body.
                html.InnerHtml = b.BContent + "<br /><br /><br /><p>&nbsp;&nbsp;&nbsp;&nbsp;关键字:暂无数据</p>" + script;
            }
            lbltitle.Text = b.BTitle;
            lbltime.Text = b.BTime.ToString();
            lblurl.Text = b.Burl;
            lblzuozhe.Text = b.BAuthor;
            // The vote counts are embedded in the button text as "(n)". Both click handlers parse
            // n back out of this text, so the parentheses and the number must keep this format.
            linkBtnding.Text = "我顶(" + b.Tops + ")";
            LinkBtncai.Text = "我踩(" + b.Ons + ")";
        }

        #endregion

        #region 用户编写

        public string titles()
        {
            string title = "";
            int bid = 0;
            try
            {
                bid = Convert.ToInt32(Request.QueryString["bid"]);
                // Throws if no post matches the bid or the bid is not numeric; the catch then
                // writes the alert and returns an empty title.
                title = BlogManager.BlogBID(bid).BTitle;
                if (title.IndexOf("<") != -1)
                {
                    // Keeps only the text between the first '>' and the next '<'. For example,
                    // "<b>Hello</b>" becomes "Hello</b>" and then "Hello".
                    title = title.Substring(title.IndexOf(">") + 1);
                    title = title.Substring(0, title.IndexOf("<"));
                }
            }
            catch (Exception)
            {
                Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
            }
            return title;
        }
        #endregion

        #region 事件操作
        protected void linkBtnding_Click(object sender, EventArgs e)
        {

            int bid = 0;
            try
            {
                bid = Convert.ToInt32(Request.QueryString["bid"]);
            }
            catch (Exception)
            {

                Response.Write("<script>alert('对不起,请您不要尝试破坏程序');document.location.replace(location.href);</script>");
            }
            if (bid != 0)
            {
                // The DC cookie is shared with LinkBtncai_Click, so one vote of either kind per
                // post blocks the other.
                if (HttpContext.Current.Request.Cookies["DC" + bid] == null)
                {
                    // For the text 我顶(12), the part after '(' is "12)", the part before ')' is
                    // "12", and 13 is stored. The count is the one rendered into the button and
                    // restored from view state, not a fresh read from the database.
                    string top = linkBtnding.Text.Substring(linkBtnding.Text.IndexOf("(") + 1);
                    top = top.Substring(0, top.IndexOf(")"));//顶
                    int tops = Convert.ToInt32(top);
                    int res = BlogManager.BlodTop(bid, tops + 1);
                    ///cookie方法
                    HttpCookie cookie = new HttpCookie("DC" + bid);
                    // The cookie lives for 30 days, so the block lasts only that long and applies
                    // only to this browser.
                    cookie.Expires = DateTime.Now.AddDays(30);
                    cookie.Value = "1";
                    HttpContext.Current.Response.Cookies.Add(cookie);
                    if (res > 0)
                    {
                        get(bid);
                    }
                    else
                    {
                        Response.Write("<script>alert('对不起,由于您顶的太厉害,导致程序异常,请联系站长');document.location.replace(location.href);</script>");
                    }
                }
                else
                {
                    Response.Write("<script>alert('对不起,该文章您已经顶/踩操作过一次,请不要重复操作');document.location.replace(location.href);</script>");
                }
            }
            else
            {
                Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
            }
        }

        protected void LinkBtncai_Click(object sender, EventArgs e)
        {
            int bid = 0;
            try
            {
                bid = Convert.ToInt32(Request.QueryString["bid"]);

            }
            catch (Exception)
            {

                Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
            }
            if (bid != 0)
            {
                if (HttpContext.Current.Request.Cookies["DC" + bid] == null)
                {
                    // Same parsing as the up-vote handler, applied to the 我踩(n) text; the stored
                    // value goes through BlogManager.BlodOn.
                    string ons = LinkBtncai.Text.Substring(LinkBtncai.Text.IndexOf("(") + 1);
                    ons = ons.Substring(0, ons.IndexOf(")"));//踩
                    int onss = Convert.ToInt32(ons);
                    int res = BlogManager.BlodOn(bid, onss + 1);
                    ///cookie方法
                    HttpCookie cookie = new HttpCookie("DC" + bid);
                    cookie.Expires = DateTime.Now.AddDays(30);
                    cookie.Value = "1";
                    HttpContext.Current.Response.Cookies.Add(cookie);
                    if (res > 0)
                    {
                        get(bid);
                    }
                    else
                    {
                        Response.Write("<script>alert('对不起,由于您踩的太猛了,导致程序异常,请联系站长')</script>");

                    }

                }
                else
                {
                    Response.Write("<script>alert('对不起,该文章您已经顶/踩操作过一次,请不要重复操作');document.location.replace(location.href);</script>");
                }
            }
            else
            {
                Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
            }
        }
        #endregion

        protected void btnR_Click(object sender, EventArgs e)
        {
            try
            {
                BlogR moder = new BlogR();
                string lchar = txtName.Text.Trim();
                // The name and the comment text are both cleaned the same way: each <, >, / and '
                // becomes a space. For example, a<b>'c becomes "a b  c".
                lchar = lchar.Replace("<", " ");
                lchar = lchar.Replace(">", " ");
                lchar = lchar.Replace("/", " ");

                moder.RAuthor = lchar.Replace("'", " ");
                string lchar2 = txtContent.Text.Trim();
                lchar2 = lchar2.Replace("<", " ");
                lchar2 = lchar2.Replace(">", " ");
                lchar2 = lchar2.Replace("/", " ");

                moder.RContent = lchar2.Replace("'", " ");
                moder.RTime = DateTime.Now;
                // A missing or non-numeric bid throws here, so nothing is saved and the catch
                // writes the alert.
                moder.BID = Convert.ToInt32(Request.QueryString["bid"]);
                // The IP and location values are HTML-encoded before they are stored.
                moder.RIP = Server.HtmlEncode(IP.Value);
                moder.RDz = Server.HtmlEncode(IPdz.Value);
                // An empty reply is what makes pl show the not-yet-replied marker for this
                // comment.
                moder.AContent = "";
                int addR = BlogRManager.add(moder);
                if (addR > 0)
                {
                    txtName.Text = "";
                    txtContent.Text = "";//清空数据
                    // plnr is cleared first because pl appends, and otherwise every comment would
                    // be listed twice.
                    plnr.InnerHtml = "";//清空div
                    pl(Convert.ToInt32(Request.QueryString["bid"]));//再次加载
                }
            }
            catch (Exception)
            {
                Response.Write("<script>alert('对不起,请您不要尝试破坏程序');document.location.replace(location.href);</script>");

            }


        }
    }
}
