/*
 * Exercises the site's admin area end to end. The tests drive pages through browsers from the
 * shared site fixture, then check both the returned HTML and the stored rows, read straight from
 * the database with Scalar and Query. Test data carry Site.Uid() in their names, and rows in both
 * the grids and the tables are then found by those names. Link and EditInputs read postback
 * targets and input names out of one grid row's markup. NewBlog adds a blog through addBlog.aspx
 * and looks its BID up by title.
 */
using System.Text.RegularExpressions;

namespace Galsano.Tests;

// Admin part A: login, shell, blogs, comments, blog types, links, messages, shuoshuo.
[Collection("site")]
public class AdminATests
{
    readonly Site site;
    public AdminATests(InstalledSite f) { site = f.Site; }


    // Posts back as the link with that label in that row does (e.g. the grid's 编辑/更新).
    static void Link(Browser b, string text, string label, params (string, string)[] fields)
    {
        // Matches the HTML-encoded __doPostBack call (&#39; is the quote) of the anchor whose text
        // is exactly label. Group 1 is the event target and group 2 the argument. For example,
        // __doPostBack(&#39;GridView_Type&#39;,&#39;Edit$0&#39;)">编辑< gives GridView_Type and
        // Edit$0.
        var m = Regex.Match(b.Row(text), "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\">" + label + "<");
        // With no match, both groups are empty strings and the postback is sent with an empty
        // target.
        b.PostBack(m.Groups[1].Value, m.Groups[2].Value, fields);
    }

    // The names of the text inputs of a row in edit mode.
    static string[] EditInputs(Browser b, string text) =>
        Regex.Matches(b.Row(text), "<input[^>]*type=\"text\"[^>]*>").Select(m => Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value).ToArray();

    /// <summary>
    /// When tid is null, DropDownType is not posted and the page keeps its own default type. The
    /// checked CheckBox_Blog is what makes DID 1 in the first test.
    /// </summary>
    int NewBlog(Browser b, string title, string tid = null)
    {
        b.Get("admin/addBlog.aspx");
        var f = new List<(string, string)> { ("txtTitle", title), ("editor_id", "<p>正文" + title + "</p>"), ("txtTag", "标签" + title), ("CheckBox_Blog", "on") };
        if (tid != null) f.Add(("DropDownType", tid));
        b.Submit("btnadd", f.ToArray());
        Assert.Contains("添加成功", b.Html);
        // The BID is found by title, so the title must be unique and contain no quote, since it is
        // placed inside the SQL literal.
        return Convert.ToInt32(site.Scalar($"select BID from Blog where BTitle='{title}'"));
    }

    [Fact]
    public void Login_RefusesWrongPasswordAndUnknownUser_ReturnsToUrl_Logout()
    {
        var b = site.Browser();
        // A bare zx_user cookie must not count as a login. The page still redirects to index.aspx
        // with a url= return parameter.
        b.Cookies.Add(new Uri(site.Url), new System.Net.Cookie("zx_user", "admin"));
        b.Get("admin/BlogType.aspx");
        Assert.Contains("admin/index.aspx?url=", b.Page.ToString());
        b.Submit("btndl", ("txtname", "admin"), ("txtPass", "wrong"));
        Assert.Contains("对不起,您的密码输入错误", b.Html);
        b.Submit("btndl", ("txtname", "nobody" + Site.Uid()), ("txtPass", "admin888"));
        Assert.Contains("不存在该用户", b.Html);
        // A successful login returns to the page named in url=, not to a fixed start page.
        b.Submit("btndl", ("txtname", "admin"), ("txtPass", "admin888"));
        Assert.EndsWith("admin/BlogType.aspx", b.Page.AbsolutePath);
        Assert.Contains("GridView_Type", b.Html);

        b.Get("admin/main.aspx");
        Assert.Contains("欢迎您, admin", b.Html);
        Assert.Contains("src=\"Info.aspx\"", b.Html);
        var menu = b.Html;
        // Every menu entry must be linked from main.aspx and must load with a success status,
        // without being bounced to the login page.
        foreach (var p in new[] { "Info", "BlogAdmin", "addBlog", "BlogType", "AdminShuo", "MessageAdmin", "LinkAdmin", "Jianjie", "Banquan" })
        {
            Assert.Contains($"href=\"{p}.aspx\"", menu);
            b.Get($"admin/{p}.aspx");
            Assert.True(b.Response.IsSuccessStatusCode && b.Page.AbsolutePath.EndsWith(p + ".aspx"), p + ": " + b.Html);
        }
        Assert.Contains("公告", b.Get("admin/Info.aspx"));

        // After Exit, main.aspx redirects to the login page again, which shows the session really
        // ended.
        b.Get("admin/Exit.aspx");
        Assert.EndsWith("admin/index.aspx", b.Page.AbsolutePath);
        b.Get("admin/main.aspx");
        Assert.Contains("admin/index.aspx?url=", b.Page.ToString());
    }

    [Fact]
    public void Blog_AddEditDelete_TakesCommentsAndBlogW()
    {
        var b = site.Admin();
        string title = "日志" + Site.Uid(), title2 = title + "改";
        int bid = NewBlog(b, title);
        // Defaults of a new blog: Burl is 本站原创 when no URL is posted, and DID is 1 from the
        // checked CheckBox_Blog.
        Assert.Equal("本站原创", site.Scalar($"select Burl from Blog where BID={bid}"));
        Assert.Equal(1L, site.Scalar($"select DID from Blog where BID={bid}"));
        Assert.Equal("标签" + title, site.Scalar($"select Tag from BlogW where BID={bid}"));
        var front = site.Browser();
        front.Get($"Blogwz.aspx?bid={bid}");
        Assert.Contains(title, front.Html);
        Assert.Contains("<p>正文" + title + "</p>", front.Html);

        b.Get("admin/BlogAdmin.aspx");
        Assert.Contains("<td>是</td>", b.Row(title));
        // LinkButton1 in the grid row opens addBlog.aspx with the bid, in edit mode filled with
        // the current title.
        b.PostBack(b.InRow(title, "LinkButton1"));
        Assert.EndsWith($"addBlog.aspx?bid={bid}", b.Page.PathAndQuery);
        Assert.Contains($"value=\"{title}\"", b.Html);
        var f = b.Fields();
        // Starts from the edit page's own fields and removes CheckBox_Blog, as an unchecked box is
        // not posted; the result is DID 0. The btnadd value marks that button as the one clicked.
        f.Remove("CheckBox_Blog");
        (f["txtTitle"], f["txtURL"], f["txtTag"], f["btnadd"]) = (title2, "别处", "新标签", "发表");
        b.Post(f);
        Assert.Contains("修改成功", b.Html);
        // Integers come back from the database as long, hence 0L.
        Assert.Equal(new object[] { title2, "别处", 0L }, site.Query($"select BTitle, Burl, DID from Blog where BID={bid}")[0]);
        Assert.Equal("新标签", site.Scalar($"select Tag from BlogW where BID={bid}"));

        front.Get($"Blogwz.aspx?bid={bid}");
        // A comment is added through the front page so the delete below can be seen to remove it
        // too.
        front.Submit("btnR", ("txtName", "访客"), ("txtContent", "评论" + title));
        Assert.Equal(1L, site.Scalar($"select count(*) from BlogR where BID={bid}"));

        b.Get("admin/BlogAdmin.aspx");
        Assert.Contains("confirm(", b.Row(title2));
        // The delete button carries a confirm( prompt, yet Click posts the delete directly.
        b.Click(b.InRow(title2, "ImageButton2"));
        Assert.Contains("删除成功", b.Html);
        // Deleting a blog also removes its comments in BlogR and its tag row in BlogW.
        foreach (var t in new[] { "Blog", "BlogR", "BlogW" })
            Assert.Equal(0L, site.Scalar($"select count(*) from {t} where BID={bid}"));
    }

    [Fact]
    public void Comments_ReplyAndDelete()
    {
        var b = site.Admin();
        string title = "评论日志" + Site.Uid();
        int bid = NewBlog(b, title);
        var front = site.Browser();
        front.Get($"Blogwz.aspx?bid={bid}");
        front.Submit("btnR", ("txtName", "甲"), ("txtContent", "第一条" + title));
        front.Submit("btnR", ("txtName", "乙"), ("txtContent", "第二条" + title));

        b.Get($"admin/BlogResAdmin.aspx?bid={bid}");
        // Selecting a comment for reply shows its RID in a span, and the next submit writes to
        // that row.
        b.PostBack(b.InRow("第一条", "LinkButton1"));
        var rid = site.Scalar($"select RID from BlogR where RContent='第一条{title}'");
        Assert.Contains($">{rid}</span>", b.Html);
        // The reply is stored in AContent of the same BlogR row, not as a new row.
        b.Submit("btnadd", ("txtdesc", "谢谢"));
        Assert.Equal("谢谢", site.Scalar($"select AContent from BlogR where RID={rid}"));
        Assert.Contains("谢谢", b.Row("第一条"));

        // Deleting the second comment leaves exactly the first, so the delete is per row and not
        // per blog.
        b.Click(b.InRow("第二条", "ImageBtnDel"));
        Assert.DoesNotContain("第二条", b.Html);
        Assert.Equal(1L, site.Scalar($"select count(*) from BlogR where BID={bid}"));
    }

    [Fact]
    public void BlogType_AddRenameDelete_MovesBlogsToTypeZero()
    {
        var b = site.Admin();
        string name = "类型" + Site.Uid(), name2 = name + "改";
        b.Get("admin/BlogType.aspx");
        b.Submit("btnTypeAdd", ("txtBlogTypeName", name));
        Assert.Contains("添加成功", b.Html);
        // The TID is kept as a string because it serves both in SQL and as the DropDownType value;
        // it is parsed back to long below.
        var tid = site.Scalar($"select TID from BlogType where TName='{name}'").ToString();

        b.Get("admin/BlogType.aspx");
        // The first postback switches the row to edit mode. The second posts 更新 with the new name
        // under the one text input of that row, and Single() fails if there is not exactly one.
        Link(b, name, "编辑");
        Link(b, name, "更新", (EditInputs(b, name).Single(), name2));
        Assert.Equal(name2, site.Scalar($"select TName from BlogType where TID={tid}"));
        Assert.Contains(name2, b.Html);

        string title = "类型日志" + Site.Uid();
        int bid = NewBlog(b, title, tid);
        Assert.Equal(long.Parse(tid), site.Scalar($"select TID from Blog where BID={bid}"));
        b.Get("admin/BlogType.aspx");
        // Deleting a type removes it and moves its blogs to TID 0 rather than deleting them.
        b.Click(b.InRow(name2, "ImageButton2"));
        Assert.Null(site.Scalar($"select TID from BlogType where TID={tid}"));
        Assert.Equal(0L, site.Scalar($"select TID from Blog where BID={bid}"));
    }

    [Fact]
    public void Link_AddEditDelete()
    {
        var b = site.Admin();
        string name = "链接" + Site.Uid();
        b.Get("admin/LinkAdmin.aspx");
        b.Submit("btnadd", ("txtname", name), ("txturl", "http://a.example/"), ("txtdesc", "描述"));
        Assert.Contains(name, b.Row("a.example"));
        var lid = site.Scalar($"select LID from Links where LName='{name}'");

        Link(b, name, "编辑");
        var inputs = EditInputs(b, name);
        // The edit row's text inputs are taken in page order as name, URL and description.
        Link(b, name, "更新", (inputs[0], name + "改"), (inputs[1], "http://b.example/"), (inputs[2], "新描述"));
        Assert.Equal(new object[] { name + "改", "http://b.example/", "新描述" }, site.Query($"select LName, Lurl, LDesc from Links where LID={lid}")[0]);

        b.Get("admin/LinkAdmin.aspx");
        b.Click(b.InRow(name + "改", "ImageBtnDel"));
        Assert.Contains("删除成功", b.Html);
        Assert.Null(site.Scalar($"select LID from Links where LID={lid}"));
    }

    [Fact]
    public void Message_ReplyAndDelete()
    {
        string text = "留言" + Site.Uid();
        var v = site.Browser();
        v.Get("ly.aspx");
        v.Submit("btntijiao", ("txtcontent", text));
        var mid = site.Scalar($"select MID from Message where MContent='{text}'");

        var b = site.Admin();
        b.Get("admin/MessageAdmin.aspx");
        // A new message shows 否 in its row until it is answered.
        Assert.Contains("否", b.Row(text));
        b.PostBack(b.InRow(text, "LinkButton1"));
        Assert.Contains($">{mid}</span>", b.Html);
        b.Submit("Button1", ("txthuifu", "已阅"));
        Assert.Contains("回复成功", b.Html);
        // Replying stores the text in RContent and sets RVisble to 1. The reply link then
        // disappears from the row.
        Assert.Equal(new object[] { "已阅", 1L }, site.Query($"select RContent, RVisble from Message where MID={mid}")[0]);
        Assert.DoesNotContain("LinkButton1", b.Row(text));

        b.Click(b.InRow(text, "ImageButton1"));
        Assert.Contains("删除成功", b.Html);
        Assert.Null(site.Scalar($"select MID from Message where MID={mid}"));
    }

    [Fact]
    public void Shuo_PublishDelete()
    {
        string text = "说说" + Site.Uid();
        var b = site.Admin();
        b.Get("admin/AdminShuo.aspx");
        b.Submit("btnfabu", ("editor_id", "<b>" + text + "</b>"));
        Assert.Contains("发布成功", b.Html);
        // A shuoshuo posted from the admin page gets SDz 本站发布 and keeps the editor's HTML as
        // posted.
        Assert.Equal("本站发布", site.Scalar($"select SDz from Sxin where SContent='<b>{text}</b>'"));

        b.Get("admin/AdminShuo.aspx");
        b.PostBack(b.InRow(text, "LinkBtnDel"));
        Assert.DoesNotContain(text, b.Html);
        // LIKE with the bare text checks that no stored form of the content remains, with or
        // without the <b> tags.
        Assert.Null(site.Scalar($"select SID from Sxin where SContent like '%{text}%'"));
    }
}
