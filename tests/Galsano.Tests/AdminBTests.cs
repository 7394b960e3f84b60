/*
 * Drives the admin pages of the shared installed site through a logged-in Browser. Each change is
 * checked in the database, read directly with site.Scalar and site.Query, and on the public front
 * page. A test finds the row it created by its unique name, then edits or deletes it through the
 * grid ImageButtons that InRow locates. Tests that change site-wide state (settings, theme, admin
 * password) undo it in a finally block, because every class in the "site" collection shares the
 * one installed site.
 */
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Galsano.Tests;

/// <summary>
/// Joins the "site" collection, so this class shares the single InstalledSite with the other
/// classes in it. xUnit runs the tests of one collection one after another, so the temporary
/// changes made below are not seen by a test running at the same time.
/// </summary>
[Collection("site")]
public class AdminBTests(InstalledSite fixture)
{
    readonly Site site = fixture.Site;

    /// <summary>
    /// Uses a fresh browser with no login, so the check sees the home page as a visitor gets it
    /// rather than through the admin session.
    /// </summary>
    string Front() => site.Browser().Get("index.aspx");

    [Fact]
    public void Menu_add_hide_delete_and_the_front_follows()
    {
        var b = site.Admin();
        b.Get("admin/NavigationAdmin.aspx");
        // The form does not return the new NID, so the next line looks it up by the unique menu
        // name.
        Assert.Contains("alert('添加成功')", b.Submit("Button1", ("txtNavName", "菜单B1"), ("txtNavUrl", "htm.aspx?id=77"), ("txtNavID", "9")));
        var id = site.Scalar("select NID from Navigation where Nname='菜单B1'").ToString();
        Assert.Contains("htm.aspx?id=77", Front());

        b.Get("admin/NavigationAdmin.aspx");
        // InRow finds the row whose cell holds the NID and returns the full UniqueID of its edit
        // ImageButton. Click posts that name with .x/.y, which loads the entry into the edit
        // fields.
        b.Click(b.InRow($"<td>{id}</td>", "ImageButton1"));
        // The edit form's URL field must be filled from the stored row.
        Assert.Equal("htm.aspx?id=77", b.Fields()["txturl"]);
        // Renames the entry and picks the Radioguan choice. The next two checks show this stores
        // Visble as 1 and drops the link from the front page.
        Assert.Contains("alert('更新成功')", b.Submit("Button2", ("txtname", "菜单B2"), ("xianshi", "Radioguan")));
        Assert.Equal(1L, site.Scalar($"select Visble from Navigation where NID={id} and Nname='菜单B2'"));
        Assert.DoesNotContain("htm.aspx?id=77", Front());

        b.Get("admin/NavigationAdmin.aspx");
        // Cuts the grid row from the cell holding the id up to the next </tr>, and expects the 否
        // cell there for the hidden entry.
        Assert.Contains("<td>否</td>", Regex.Match(b.Html, $"<td>{id}</td>.*?</tr>", RegexOptions.Singleline).Value);
        b.Click(b.InRow($"<td>{id}</td>", "ImageButton2"));
        Assert.Contains("alert('删除成功')", b.Html);
        // Scalar gives null when the query returns no row, so null shows the row was deleted.
        Assert.Null(site.Scalar($"select NID from Navigation where NID={id}"));
    }

    [Fact]
    public void Site_settings_are_saved_shown_and_close_the_site()
    {
        var b = site.Admin();
        b.Get("admin/WebInfoAdmin.aspx");
        // Keeps the untouched settings page so the finally block can repost its original field
        // values.
        var page = b.Html;
        try
        {
            // Saves an ICP text, a raw script for the stats field and the Radiomusicguanbi choice.
            // The next line shows that choice is stored as music "1".
            Assert.Contains("alert('更新成功')", b.Submit("Btntijiao", ("txticp", "备B-123"), ("txttongji", "<script>var tj=1;</script>"), ("music", "Radiomusicguanbi")));
            Assert.Equal("1", site.Scalar("select music from WebInfos"));
            var front = Front();
            Assert.Contains("备B-123", front);
            // The stats script must reach the front page unescaped.
            Assert.Contains("<script>var tj=1;</script>", front);

            b.Get("admin/WebInfoAdmin.aspx");
            // Fields reads the reloaded page, so this post keeps the values just saved and only
            // adds the closed state and its reason text.
            b.Submit("Btntijiao", ("zhuangtai", "Radioguan"), ("txtguanbi", "维护中B"));
            // A new browser with no cookies checks what a visitor gets: a redirect to Error.aspx
            // showing the reason.
            var closed = site.Browser();
            Assert.Contains("维护中B", closed.Get("index.aspx"));
            Assert.EndsWith("Error.aspx", closed.Page.AbsolutePath);
        }
        finally
        {
            // Restoring Html makes Submit post the form as it first loaded, which puts every
            // setting back and reopens the site. The form action is also read from this HTML.
            b.Html = page;
            b.Submit("Btntijiao");
        }
        // Visble 0 is the open state the rest of the collection expects.
        Assert.Equal(0L, site.Scalar("select Visble from WebInfos"));
    }

    [Fact]
    public void Theme_switch_changes_the_front_controls()
    {
        var b = site.Admin();
        b.Get("admin/Theme.aspx");
        // Black must be the active theme at the start. The pattern runs across lines from the
        // theme name to the next 已开启 link.
        Assert.Matches(new Regex(">Black</span>.*?>已开启</a>", RegexOptions.Singleline), b.Html);
        // shuo.aspx is on the front page under Black and absent under defaults, which makes it the
        // marker for the theme in use.
        Assert.Contains("shuo.aspx", Front());
        try
        {
            // LinkAfter takes the __doPostBack target of the first link after the defaults name.
            // Posting it switches the theme.
            b.PostBack(b.LinkAfter(">defaults</span>"));
            Assert.Equal("defaults", site.Scalar("select StyleName from Styles"));
            Assert.Matches(new Regex(">defaults</span>.*?>已开启</a>", RegexOptions.Singleline), b.Html);
            Assert.DoesNotContain("shuo.aspx", Front());
        }
        finally
        {
            // Switches back to Black even if an assertion failed, so the check after the block
            // finds the installed theme.
            b.PostBack(b.LinkAfter(">Black</span>"));
        }
        Assert.Equal("Black", site.Scalar("select StyleName from Styles"));
    }

    [Fact]
    public void Profile_is_saved_with_an_uploaded_avatar()
    {
        var b = site.Admin();
        b.Get("admin/MyInfo.aspx");
        // The sex field accepts only the two values its error message names, so 未知 is rejected.
        Assert.Contains("对不起,性别只能输入男和女", b.Submit("btntijiao", ("txtsex", "未知")));
        b.Get("admin/MyInfo.aspx");
        // Pressing upload with no file gives the file-type error.
        Assert.Contains("请选择jpg", b.Submit("btnUpdate"));
        // An .aspx upload is refused and must leave no file in admin/image, the folder avatars are
        // written to.
        Assert.Contains("请选择jpg", b.Upload("btnUpdate", "File", "touxiangB.aspx", [1]));
        Assert.False(File.Exists(Path.Combine(site.Root, "admin", "image", "touxiangB.aspx")));
        // An upload with a .png name is accepted, and its bytes must land unchanged in
        // admin/image.
        b.Upload("btnUpdate", "File", "touxiangB.png", [137, 80, 78, 71]);
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(Path.Combine(site.Root, "admin", "image", "touxiangB.png")));
        // Saves name, sex and QQ. The row check below shows 女 stored as Sex 0.
        b.Submit("btntijiao", ("txtFullName", "张三B"), ("txtsex", "女"), ("txtqq", "12345"));
        var u = site.Query("select FullName, Sex, QQ, Image from Users where UName='admin'")[0];
        // u[..3] takes the first three columns. SQLite returns Sex as a long, hence 0L.
        Assert.Equal(new object[] { "张三B", 0L, "12345" }, u[..3]);
        Assert.EndsWith("touxiangB.png", (string)u[3]);
        var img = site.Browser();
        // The stored Image path may hold backslashes and a leading slash. Turning it into a
        // relative URL fetches the avatar back from the site, so the served bytes can be compared.
        img.Get(((string)u[3]).Replace('\\', '/').TrimStart('/'));
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, img.Body);
    }

    [Fact]
    public void Password_change_checks_then_logs_in_anew()
    {
        var b = site.Admin();
        b.Get("admin/MyPassWord.aspx");
        // A wrong current password, then two new passwords that differ, must each be refused
        // before anything changes.
        Assert.Contains("原始密码输入错误", b.Submit("btntijiao", ("txtPass", "wrong"), ("txtNewPass", "newB1"), ("txtNewPass2", "newB1")));
        Assert.Contains("两次密码输入不一致", b.Submit("btntijiao", ("txtPass", "admin888"), ("txtNewPass", "newB1"), ("txtNewPass2", "newB2")));
        try
        {
            // A correct change ends on admin/index.aspx with the zx_user cookie removed, so this
            // session has to log in again.
            b.Submit("btntijiao", ("txtPass", "admin888"), ("txtNewPass", "newB1"), ("txtNewPass2", "newB1"));
            Assert.Equal("/admin/index.aspx", b.Page.AbsolutePath);
            Assert.Null(b.Cookies.GetAllCookies()["zx_user"]);
            // A separate browser shows the old password no longer logs in.
            var old = site.Browser();
            old.Get("admin/index.aspx");
            Assert.Contains("密码输入错误", old.Submit("btndl", ("txtname", "admin"), ("txtPass", "admin888")));
            // Logging in with the new password lands back on MyPassWord.aspx.
            b.Submit("btndl", ("txtname", "admin"), ("txtPass", "newB1"));
            Assert.EndsWith("MyPassWord.aspx", b.Page.AbsolutePath);
        }
        finally
        {
            // Sets the password back to admin888, which Site.Admin uses for every other test. This
            // post goes through b's login made with newB1 in the block above.
            b.Submit("btntijiao", ("txtPass", "newB1"), ("txtNewPass", "admin888"), ("txtNewPass2", "admin888"));
        }
        // A new Admin() login landing on main.aspx confirms the restored password works.
        Assert.EndsWith("main.aspx", site.Admin().Page.AbsolutePath);
    }

    [Fact]
    public void Custom_page_add_edit_delete()
    {
        var b = site.Admin();
        b.Get("admin/html.aspx");
        Assert.Contains("添加页面", b.Html);
        // editor_id is the rich-text field, and the page body is posted as raw HTML.
        Assert.Contains("alert('添加成功')", b.Submit("Button1", ("txttitle", "页面B1"), ("editor_id", "<p>内容B</p>")));
        var id = site.Scalar("select DID from DIVS where Title='页面B1'").ToString();

        b.Get("admin/html.aspx");
        b.Click(b.InRow($"<td>{id}</td>", "ImageButton1"));
        Assert.Contains("编辑页面", b.Html);
        // In edit mode the stored HTML is shown HTML-encoded inside the editor.
        Assert.Contains("&lt;p&gt;内容B&lt;/p&gt;", b.Html);
        Assert.Contains("alert('更新成功')", b.Submit("Button1", ("txttitle", "页面B2"), ("editor_id", "<p>新内容B</p>")));
        // The DIV column must hold the new HTML unescaped, under the new title.
        Assert.Equal("<p>新内容B</p>", site.Scalar($"select DIV from DIVS where DID={id} and Title='页面B2'"));

        b.Get("admin/html.aspx");
        b.Click(b.InRow($"<td>{id}</td>", "ImageButton2"));
        Assert.Contains("alert('删除成功')", b.Html);
        Assert.Null(site.Scalar($"select DID from DIVS where DID={id}"));
    }

    [Fact]
    public void Rss_holds_every_blog()
    {
        // Inserts a blog row directly, so the feed has at least one post with a known title.
        site.Query("insert into Blog(BTitle,BContent,BAuthor,BTime,TID) values('RSS博客B','<p>正文B</p>','admin','2024-01-02 03:04:05',0)");
        var b = site.Browser();
        // A plain browser with no login is used to generate the feed.
        b.Get("admin/Rss.aspx");
        b.Submit("btnrss");
        // Generation writes Rss.xml at the site root, which is read from disk here.
        var channel = XDocument.Load(Path.Combine(site.Root, "Rss.xml")).Root.Elements("channel").Single();
        Assert.Equal(site.Scalar("select WebName from WebInfos"), channel.Element("title").Value);
        var titles = site.Query("select BTitle from Blog").Select(r => (string)r[0]).Order();
        Assert.Contains("RSS博客B", titles);
        // Both sides are sorted, so the comparison ignores feed order but keeps duplicates. Every
        // Blog row must appear as an item, including rows other tests added.
        Assert.Equal(titles, channel.Elements("item").Select(i => i.Element("title").Value).Order());
    }
}
