/*
 * Checks the public pages as an anonymous visitor sees them. Test data is put straight into the
 * SQLite tables, or as files into the site's shared folders, instead of going through the admin
 * pages. Titles and names carry a Site.Uid suffix, so they don't collide with rows other tests in
 * the shared collection add. Blog sets each row's time by a minute offset to control ordering on
 * list pages. The closed-site test restores WebInfos in a finally block.
 */
using System.Text.RegularExpressions;

namespace Galsano.Tests;

// The public pages as a visitor uses them, on rows put straight into the tables.
[Collection("site")]
public class FrontTests
{
    readonly Site site;
    public FrontTests(InstalledSite s) => site = s.Site;

    /// <summary>
    /// Formats local time, shifted by the given minutes, as text with milliseconds, so inserted
    /// rows sort by BTime relative to each other.
    /// </summary>
    static string Now(int minutes = 0) => DateTime.Now.AddMinutes(minutes).ToString("yyyy-MM-dd HH:mm:ss.fff");

    int Blog(string title, string content, int did = 0, string tag = null, int minutes = 0)
    {
        // Values go into the SQL text directly, so titles and content must not contain a single
        // quote. Every row gets TID 1, the 原创 label and zero votes.
        site.Query($"insert into Blog(BTitle,BContent,BAuthor,BTime,Burl,TID,DID,Tops,Ons) values('{title}','{content}','admin','{Now(minutes)}','原创',1,{did},0,0)");
        // Looks the new row up by title, so titles must be unique. Convert is needed because
        // SQLite returns the id as a long.
        int bid = Convert.ToInt32(site.Scalar($"select BID from Blog where BTitle='{title}'"));
        // A tag row also holds the article's view counter Liu, starting at 0.
        if (tag != null) site.Query($"insert into BlogW(BID,Tag,Liu,Url) values({bid},'{tag}',0,'')");
        return bid;
    }

    [Fact]
    public void HomeShowsRecommendedFirstCountsVisitOnceAndDownloads()
    {
        // top is an hour older but has DID 1, and must still come before the newer plain post on
        // the home page.
        string top = "荐" + Site.Uid(), plain = "新" + Site.Uid(), file = Site.Uid() + ".txt";
        Blog(top, "x", did: 1, minutes: -60);
        Blog(plain, "x");
        File.WriteAllText(Path.Combine(site.Root, "myfile", "Share", file), "shared");
        // IPNum counts visits. The first load from a browser adds 1, and a second load from the
        // same browser, with the same cookies, must not.
        long visits = (long)site.Scalar("select IPNum from WebIP where ID=1");
        var b = site.Browser();
        b.Get("index.aspx");
        Assert.True(b.Html.IndexOf(top) < b.Html.IndexOf(plain) && b.Html.IndexOf(top) > 0);
        Assert.Contains("【原创日志】", b.Html);
        Assert.Contains("href='Blogs.aspx'", b.Html);
        Assert.Contains("src=\"image/ico.jpg\"", b.Html.Replace('\\', '/'));
        Assert.Equal(visits + 1, (long)site.Scalar("select IPNum from WebIP where ID=1"));
        b.Get("index.aspx");
        Assert.Equal(visits + 1, (long)site.Scalar("select IPNum from WebIP where ID=1"));
        // The shared file is listed on the home page, and its link posts back and returns the raw
        // file text.
        b.PostBack(b.LinkAfter(file));
        Assert.Equal("shared", b.Html);
    }

    [Fact]
    public void BlogSearchFindsTitleAndContentAndPagesByTen()
    {
        string w = "q" + Site.Uid();
        // Six posts match by title and five by content, eleven in all. Content matches are dated
        // now and title matches 10 to 15 minutes back. At ten per page, page 1 holds ten links and
        // page 2 only the oldest, t5 at -15.
        for (int i = 0; i < 6; i++) Blog($"t{i} {w}", "x", minutes: -10 - i);
        for (int i = 0; i < 5; i++) Blog($"c{i} {Site.Uid()}", $"body {w}");
        var b = site.Browser();
        b.Get($"Blogs.aspx?wd={w}");
        Assert.Equal(10, Regex.Matches(b.Html, "Blogwz.aspx\\?bid=").Count);
        Assert.Contains("(0)", b.Html);
        // The Page=2 link is HTML-encoded in the markup, so &amp; is turned back into & before
        // requesting it.
        b.Get(Regex.Match(b.Html, "href=\"([^\"]*Page=2)\"").Groups[1].Value.Replace("&amp;", "&"));
        Assert.Single(Regex.Matches(b.Html, "Blogwz.aspx\\?bid="));
        Assert.Contains("t5 " + w, b.Html);
    }

    [Fact]
    public void ArticleCountsViewTakesCommentAndOneVote()
    {
        string title = "文" + Site.Uid(), who = "客" + Site.Uid();
        // Each tag becomes a Blogs.aspx search link, with the tag URL-encoded in wd.
        int bid = Blog(title, "<p>正文内容</p>", tag: "甲,乙");
        var b = site.Browser();
        b.Get($"Blogwz.aspx?bid={bid}");
        Assert.Contains("<p>正文内容</p>", b.Html);
        Assert.Contains("blogs.aspx?wd=%e4%b9%99", b.Html.ToLower());
        // One view raises Liu from 0 to 1.
        Assert.Equal(1L, site.Scalar($"select Liu from BlogW where BID={bid}"));
        // Name and content are stored and shown with each < and > replaced by a space, so 说得好<b>
        // becomes 说得好 b (with a trailing space). The IPdz value is shown HTML-encoded.
        b.Submit("btnR", ("txtName", who + "<y"), ("txtContent", "说得好<b>"), ("IPdz", "<b>长沙</b>"));
        Assert.Contains(who + " y", b.Html);
        Assert.Contains("&lt;b&gt;长沙", b.Html);
        Assert.Equal(new object[] { who + " y", "说得好 b " }, site.Query($"select RAuthor,RContent from BlogR where BID={bid}")[0]);
        Assert.Contains("暂未回复", b.Html);
        // Name resolves the full postback name of the vote link. One vote counts; a second one,
        // even on the other link, is refused, leaving Tops 1 and Ons 0.
        b.PostBack(b.Name("linkBtnding"));
        Assert.Contains("我顶(1)", b.Html);
        b.PostBack(b.Name("LinkBtncai"));
        Assert.Contains("已经顶/踩操作过一次", b.Html);
        Assert.Equal(new object[] { 1L, 0L }, site.Query($"select Tops,Ons from Blog where BID={bid}")[0]);
        // An article with no BlogW row still renders its content.
        Assert.Contains("<p>无浏览记录</p>", b.Get($"Blogwz.aspx?bid={Blog(title + "无", "<p>无浏览记录</p>")}"));
    }

    [Fact]
    public void GuestbookTakesOneMessageAnHour()
    {
        // The stored text has each < and > turned into a space, so <b>粗</b> becomes " b 粗  b ".
        string text = "留言" + Site.Uid(), stored = text + " b 粗  b ";
        var b = site.Browser();
        b.Get("ly.aspx");
        b.Submit("btntijiao", ("txtcontent", text + "<b>粗</b>"));
        Assert.Contains("留言成功", b.Html);
        b.Get("ly.aspx");
        // Newlines and tabs are stripped, so the stored text must be followed by a time cell and a
        // 否 cell in one row.
        Assert.Matches(stored + "</td><td>[^<]+</td><td>否</td>", b.Html.Replace("\n", "").Replace("\t", ""));
        // A second message from the same browser within the hour is refused, and only one row is
        // stored.
        b.Submit("btntijiao", ("txtcontent", text));
        Assert.Contains("请休息1个小时", b.Html);
        Assert.Equal(1L, site.Scalar($"select count(*) from Message where MContent='{stored}'"));
    }

    [Fact]
    public void ShuoListsPosts()
    {
        string text = "说说" + Site.Uid();
        site.Query($"insert into Sxin(SContent,STime,SDz) values('{text}','{Now()}','长沙')");
        Assert.Contains(text, site.Browser().Get("shuo.aspx"));
    }

    [Fact]
    public void AlbumsListFolderAndPictures()
    {
        string album = "相册" + Site.Uid();
        // An album is a folder under photos/Share. A gif copied from the admin images is its only
        // picture.
        var dir = Directory.CreateDirectory(Path.Combine(site.Root, "photos", "Share", album));
        File.Copy(Path.Combine(site.Root, "admin", "Files", "images", "gif", "new.gif"), Path.Combine(dir.FullName, "a.gif"));
        var b = site.Browser();
        b.Get("Photos.aspx");
        Assert.Contains($"photos/Share/{album}/a.gif", b.Html);
        b.Get("photowz.aspx?FileName=" + Uri.EscapeDataString(album));
        Assert.Contains($"<img src='photos/Share/{album}/a.gif'", b.Html);
        b.Get($"photos/Share/{Uri.EscapeDataString(album)}/a.gif");
        // The first six bytes are read as ASCII to show the served file is the copied gif.
        Assert.Equal("GIF89a", System.Text.Encoding.ASCII.GetString(b.Body, 0, 6));
    }

    [Fact]
    public void MusicListsAndDownloads()
    {
        string song = "歌" + Site.Uid() + ".mp3";
        File.WriteAllBytes(Path.Combine(site.Root, "music", "Share", song), new byte[] { 1, 2, 3 });
        var b = site.Browser();
        b.Get("musics.aspx");
        b.PostBack(b.LinkAfter(song));
        Assert.Equal(new byte[] { 1, 2, 3 }, b.Body);
        // The Content-Disposition header must mark the reply as an attachment.
        Assert.Contains("attachment", b.Response.Content.Headers.ContentDisposition.ToString());
    }

    [Fact]
    public void CustomPageShowsItsHtml()
    {
        string title = "页" + Site.Uid();
        site.Query($"insert into DIVS(Title,DIV) values('{title}','<b>自定义</b>')");
        var html = site.Browser().Get($"htm.aspx?id={site.Scalar($"select DID from DIVS where Title='{title}'")}");
        Assert.Contains($"<title>{title}</title>", html);
        Assert.Contains("<b>自定义</b>", html);
        // An id that matches no row must not answer with a script that reloads the same page.
        Assert.DoesNotContain("location.replace(location.href)", site.Browser().Get("htm.aspx?id=0"));
    }

    [Fact]
    public void ClosedSiteSendsPagesToError()
    {
        // Saves the current reason, so the finally block can put it back along with Visble 0.
        var cause = site.Scalar("select WCause from WebInfos where WID=1");
        // Visble 1 closes the site. The row is written directly here, not through the admin page.
        site.Query("update WebInfos set Visble=1, WCause='升级中' where WID=1");
        try
        {
            var b = site.Browser();
            b.Get("Blogs.aspx");
            Assert.EndsWith("Error.aspx", b.Page.AbsolutePath);
            Assert.Contains("升级中", b.Html);
        }
        finally { site.Query($"update WebInfos set Visble=0, WCause='{cause}' where WID=1"); }
    }

    [Fact]
    public void MobileListAndArticle()
    {
        string title = "手机日志" + Site.Uid();
        // Dated a minute in the future, so it sorts above every other post in the mobile list.
        int bid = Blog(title, "<p>手机正文</p>", minutes: 1);
        var b = site.Browser();
        b.Get("m/Blog.aspx");
        // The mobile list shortens titles to six characters plus "..". title[4..6] is the two
        // characters that follow the four-character prefix.
        Assert.Contains($"Blogwz.aspx?bid={bid}'>手机日志{title[4..6]}..</a>", b.Html);
        b.Get($"m/Blogwz.aspx?bid={bid}");
        Assert.Contains(title, b.Html);
        Assert.Contains("<p>手机正文</p>", b.Html);
    }
}
