/*
 * Tests for the weibo admin pages, run against a shared installed site. Binding writes the account
 * name to QQWEIBO (KID 1 for Tencent.aspx, KID 2 for sina.aspx), and the sync radio buttons write
 * RID and SID to QQWEIBO_Config. Posting a blog or shuo appends lines to
 * App_Data/weibo-outbox.txt, which the tests read. Each test binds first, then sets sync, then
 * posts.
 */
using System.Text.RegularExpressions;

namespace Galsano.Tests;

// Weibo: binding the Tencent (OAuth 1) and Sina (OAuth 2) accounts through the SDK stand-ins, sync settings, posting.
[Collection("site")]
public class WeiboTests
{
    readonly Site site;
    public WeiboTests(InstalledSite f) { site = f.Site; }


    /// <summary>
    /// Gives an empty string when the file is absent, so the regex checks return false instead of
    /// throwing.
    /// </summary>
    string Outbox => File.Exists(Path.Combine(site.Root, "App_Data", "weibo-outbox.txt")) ? File.ReadAllText(Path.Combine(site.Root, "App_Data", "weibo-outbox.txt")) : "";

    // Presses a button and returns where the page sends the browser, without going there (an outside host can't be reached here).
    static string RedirectOf(Browser b, string button)
    {
        // Copies the current form fields and sets the button's own name, as a real press would.
        var form = b.Fields();
        form[b.Name(button)] = "x";
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies, AllowAutoRedirect = false });
        // Cookies keep the admin session. Gives null when the response has no Location header.
        return http.PostAsync(b.Page, new FormUrlEncodedContent(form)).Result.Headers.Location?.ToString();
    }

    // Request token, the authorize address, then the user's return with a verifier.
    string BindQQ(Browser b)
    {
        b.Get("admin/Tencent.aspx");
        // The request token in the address is 32 hex characters.
        Assert.Matches("^http://open.t.qq.com/cgi-bin/authorize\\?oauth_token=[0-9a-f]{32}$", RedirectOf(b, "btnqqhao"));
        // The verifier only binds in this same session, which still holds the request token.
        b.Get("admin/Tencent.aspx?oauth_verifier=" + Site.Uid());
        return (string)site.Scalar("select QQ from QQWEIBO where KID=1");
    }

    // The stand-in has no authorize page: the button comes straight back with ?code=.
    string BindSina(Browser b)
    {
        b.Get("admin/sina.aspx");
        b.Submit("btnqqhao");
        // The browser lands back on sina.aspx with the code as the last query parameter.
        Assert.Matches("code=[0-9a-f]{32}$", b.Page.Query);
        return (string)site.Scalar("select QQ from QQWEIBO where KID=2");
    }

    /// <summary>
    /// Value 1 turns a radio on and 2 turns it off, as the posting test relies on.
    /// </summary>
    static void Sync(Browser b, string page, int news, int shuo)
    {
        b.Get("admin/" + page);
        b.Submit("btnpz", ("news", "RadioNews" + news), ("shuo", "Radioshuo" + shuo));
    }

    [Fact]
    public void Tencent_binds_with_request_token_and_verifier()
    {
        var b = site.Admin();
        var name = BindQQ(b);
        Assert.Matches("^qq_[0-9a-f]{8}$", name);
        Assert.Contains("已绑定腾讯微博帐号:" + name, b.Html);
        // KEYNAME starts with the 8 hex characters that follow "qq_" in the bound name.
        Assert.StartsWith(name[3..], (string)site.Scalar("select KEYNAME from QQWEIBO where KID=1"));
        Assert.Contains("btnpz", b.Html);
        // without the request token of this session the verifier binds nothing new
        var other = site.Admin();
        other.Get("admin/Tencent.aspx?oauth_verifier=" + Site.Uid());
        Assert.Equal(name, site.Scalar("select QQ from QQWEIBO where KID=1"));
    }

    [Fact]
    public void Sina_binds_with_code_and_rebinds()
    {
        var b = site.Admin();
        var first = BindSina(b);
        Assert.Matches("^sina_\\d+$", first);
        // KEYPASS holds an expiry date more than six days ahead.
        Assert.True(DateTime.Parse((string)site.Scalar("select KEYPASS from QQWEIBO where KID=2")) > DateTime.Now.AddDays(6));
        var second = BindSina(b);
        Assert.NotEqual(first, second);
        Assert.Contains("已绑定新浪帐号:" + second, b.Html);
        // Rebinding replaces the KID=2 row instead of adding a second one.
        Assert.Equal(1L, site.Scalar("select count(*) from QQWEIBO where KID=2"));
    }

    [Fact]
    public void Sync_settings_are_saved_and_shown()
    {
        var b = site.Admin();
        BindQQ(b);
        BindSina(b);
        foreach (var (page, id) in new[] { ("Tencent.aspx", 1), ("sina.aspx", 2) })
        {
            Sync(b, page, 2, 1);
            Assert.Equal(new object[] { 2L, 1L }, site.Query($"select RID, SID from QQWEIBO_Config where ID={id}")[0]);
            b.Get("admin/" + page);
            // The checked attribute may come before or after the id.
            Assert.Matches("id=\"RadioNews2\"[^>]*checked|checked[^>]*id=\"RadioNews2\"", b.Html);
            Assert.Matches("id=\"Radioshuo1\"[^>]*checked|checked[^>]*id=\"Radioshuo1\"", b.Html);
            // Leaves both settings at 2 when the test ends.
            Sync(b, page, 2, 2);
        }
    }

    [Fact]
    public void Blog_and_shuo_are_posted_only_while_sync_is_on()
    {
        var b = site.Admin();
        BindQQ(b);
        BindSina(b);
        // The outbox keeps growing across passes. Fresh Uid titles let each pass match only its
        // own lines.
        foreach (var on in new[] { true, false })
        {
            Sync(b, "Tencent.aspx", on ? 1 : 2, on ? 1 : 2);
            Sync(b, "sina.aspx", on ? 1 : 2, on ? 1 : 2);
            var title = "微博日志" + Site.Uid();
            b.Get("admin/addBlog.aspx");
            b.Submit("btnadd", ("txtTitle", title), ("editor_id", "<p>正文</p>"));
            Assert.Contains("添加成功", b.Html);
            var bid = site.Scalar($"select BID from Blog where BTitle='{title}'");
            var shuo = "微博说说" + Site.Uid();
            b.Get("admin/AdminShuo.aspx");
            // Only the text before the trailing &nbsp; may reach the outbox, because the regex
            // requires the line to end right after it.
            b.Submit("btnfabu", ("editor_id", "<p>" + shuo + "&nbsp;</p>"));
            Assert.Contains("发布成功", b.Html);
            foreach (var w in new[] { "qq", "sina" })
            {
                // For example: "qq", a tab, then the title, ",日志地址:" and the post's
                // Blogwz.aspx?bid= address.
                Assert.Equal(on, Regex.IsMatch(Outbox, $"(?m)^{w}\t{title},日志地址:http://[^/]+/Blogwz.aspx\\?bid={bid}\r?$"));
                Assert.Equal(on, Regex.IsMatch(Outbox, $"(?m)^{w}\t{shuo}\r?$"));
            }
        }
        // With no config row for ID 2, adding a blog must still report success.
        site.Query("delete from QQWEIBO_Config where ID=2");
        // The finally block puts back an (ID 2, RID 2, SID 2) row, so later tests still find a
        // config row.
        try
        {
            b.Get("admin/addBlog.aspx");
            Assert.Contains("alert('添加成功')", b.Submit("btnadd", ("txtTitle", "无配置" + Site.Uid()), ("editor_id", "<p>正文</p>")));
        }
        finally { site.Query("insert into QQWEIBO_Config(ID,RID,SID) values(2,2,2)"); }
    }
}
