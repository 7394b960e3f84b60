/*
 * Runs the install wizard on its own fresh, uninstalled Site rather than the shared collection
 * fixture, so the wizard can be seen from its first step. One test walks from the folder check
 * through the database settings and the admin account. It then checks the seeded rows, that a
 * second run is refused, and that settings survive a restart. The other test shows a missing
 * folder stops the wizard at the first step.
 */
namespace Galsano.Tests;

// The install wizard on a fresh site of its own.
public class InstallTests : IClassFixture<InstallTests.Fresh>
{
    /// <summary>
    /// Gives this class one uninstalled Site, shared by both tests and disposed after them.
    /// </summary>
    public class Fresh : IDisposable
    {
        public readonly Site Site = new();
        public void Dispose() => Site.Dispose();
    }

    readonly Site site;
    public InstallTests(Fresh fresh) => site = fresh.Site;

    [Fact]
    public void WizardInstallsTheDatabase()
    {
        var b = site.Browser();
        b.Get("Install.aspx");
        // Splitting on the word gives one more piece than its occurrences, so six folders must be
        // reported writable.
        Assert.Equal(6, b.Html.Split("可写").Length - 1);
        b.Submit("button");
        Assert.Contains("txthost", b.Html);
        var config = Path.Combine(site.Root, "Web.config");
        // Puts XML comments beside appSettings, so the save step below runs on a Web.config that
        // contains comments.
        File.WriteAllText(config, File.ReadAllText(config).Replace("<appSettings>", "<!-- 设置 --><appSettings><!-- 数据库 -->"));
        b.Submit("btnpz", ("txthost", $"127.0.0.1,{site.DbPort}"), ("txtdbname", "blog"), ("txtdbuser", "sa"), ("txtdbpass", "x"));
        Assert.Contains($"Data Source=127.0.0.1,{site.DbPort};Initial Catalog=blog", File.ReadAllText(Path.Combine(site.Root, "Web.config")));
        // Saving Web.config reloads the application, so the install step waits until the new
        // connection string is in use.
        site.AwaitSettings();
        b.Submit("btnanzhuang", ("txtUserName", "boss"), ("txtUserPass", "s3cret"));
        Assert.Contains("安装完成", b.Html);
        // Once any plain copy of s3cret is removed, the stored password must be 44 characters
        // long.
        Assert.Equal(44, ((string)site.Scalar("select Password from Users where UName='boss'")).Replace("s3cret", "").Length);
        Assert.Equal(7L, site.Scalar("select count(*) from Navigation"));
        Assert.Equal("Blogs.aspx", site.Scalar("select Nurl from Navigation where Nname='我的日志'"));
        Assert.Equal("李明博客", site.Scalar("select WebName from WebInfos where WID=1"));
        Assert.Equal("Black", site.Scalar("select StyleName from Styles where SID=1"));
        Assert.Equal("原创日志", site.Scalar("select TName from BlogType"));
        b = site.Browser();
        b.Get("Install.aspx");
        b.Submit("button");
        // A second run is refused at the database step, and the config keeps the first port rather
        // than port 1.
        Assert.Contains("网站已经安装", b.Submit("btnpz", ("txthost", "127.0.0.1,1"), ("txtdbname", "blog"), ("txtdbuser", "sa"), ("txtdbpass", "x")));
        Assert.Contains($"Data Source=127.0.0.1,{site.DbPort};", File.ReadAllText(config));
        // After a restart, the site still shows the seeded site name on the home page.
        site.Restart();
        Assert.Contains("李明博客", site.Browser().Get("index.aspx"));
    }

    [Fact]
    public void UnwritableFolderStopsAtTheCheck()
    {
        var music = Path.Combine(site.Root, "music");
        var moved = music + ".away";
        // Without the music folder, the writable check fails. The folder is moved back in finally
        // because the Site is shared with the other test.
        Directory.Move(music, moved);
        try
        {
            var b = site.Browser();
            b.Get("Install.aspx");
            Assert.Contains("不可写", b.Html);
            b.Submit("button");
            Assert.Contains("alert('请检查权限是否配置正确')", b.Html);
            Assert.DoesNotContain("txthost", b.Html);
        }
        finally { Directory.Move(moved, music); }
    }
}
