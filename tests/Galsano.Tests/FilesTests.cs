/*
 * Exercises the admin file manager inside myfile/ftest, each test in its own subfolder made
 * through the manager, and checks the results on disk under site.Root. The list page is driven by
 * clicking icon ImageButtons found by their alt text. New-folder, rename and upload run in
 * separate frame pages that share the login through copied cookies. Selection and the copy/cut
 * clipboard carry over between posts, so the click order matters: select, press Copy or Cut, move,
 * then paste, and refresh the list after a frame action.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Galsano.Tests;

[Collection("site")]
public class FilesTests(InstalledSite fixture)
{
    readonly Site site = fixture.Site;

    // The name of the list item (file or folder icon) showing name.
    static string Item(Browser b, string name) =>
        Regex.Match(b.Html, "<input[^>]*name=\"([^\"]+)\"[^>]*alt=\"" + Regex.Escape(name) + "\"").Groups[1].Value;

    /// <summary>
    /// Clicks the icon for name. In the normal list this enters a folder, or selects a file for the
    /// toolbar buttons that follow.
    /// </summary>
    static void Open(Browser b, string name) => b.Click(Item(b, name));

    // A page of the manager's frame (new folder, rename, upload), in the same session.
    Browser Frame(Browser b, string page)
    {
        // A new Browser holding b's cookies shares its login and session, so the frame page acts
        // on the folder currently open in b.
        var f = site.Browser();
        f.Cookies.Add(b.Cookies.GetAllCookies());
        f.Get("admin/Files/" + page);
        return f;
    }

    void NewFolder(Browser b, string name)
    {
        // The frame only reports success. Clicking the refresh icon reloads b's list, so the new
        // folder's icon can be found.
        Assert.Contains("To('操作成功')", Frame(b, "addFile.aspx").Submit("btnaddFile", ("txtFileName", name)));
        b.Click("imgrefurbish");
        Assert.NotEqual("", Item(b, name));
    }

    void UploadFile(Browser b, string name, byte[] bytes)
    {
        // upload.aspx is posted without a button, only its fields and the file. Success shows up
        // as a parent.uploadsuccess call in the reply.
        Assert.Contains("parent.uploadsuccess(", Frame(b, "upload.aspx").Upload(null, "file1", name, bytes));
        b.Click("imgrefurbish");
    }

    // Logged in, inside myfile/ftest/{sub}, made through the page.
    Browser Into(string sub)
    {
        var b = site.Admin();
        b.Get("admin/FilesNet/index.aspx");
        Open(b, "myfile");
        // ftest is created only on the first call and reused afterwards. Each test passes its own
        // sub name, so the subfolders do not clash.
        if (Item(b, "ftest") == "") NewFolder(b, "ftest");
        Open(b, "ftest");
        NewFolder(b, sub);
        Open(b, sub);
        return b;
    }

    /// <summary>
    /// Maps a path inside the test folder to the matching place on disk under site.Root.
    /// </summary>
    string Disk(string path) => Path.Combine(site.Root, "myfile", "ftest", path);

    [Fact]
    public void Browse_up_upload_and_rename()
    {
        var b = Into("browse");
        // Share is not listed inside the test subfolder; it appears only after going up to myfile.
        Assert.DoesNotContain("alt=\"Share\"", b.Html);
        UploadFile(b, "a.txt", Encoding.UTF8.GetBytes("hello"));
        Assert.Equal("hello", File.ReadAllText(Disk("browse/a.txt")));
        // A .aspx file is refused with parent.uploaderror and never written.
        Assert.Contains("parent.uploaderror(", Frame(b, "upload.aspx").Upload(null, "file1", "a.aspx", [1]));
        Assert.False(File.Exists(Disk("browse/a.aspx")));
        Open(b, "a.txt");
        // With a.txt selected, EditFile.aspx renames it to b.txt.
        Assert.Contains("getUpdate('操作成功", Frame(b, "EditFile.aspx").Submit("btnqd", ("txtName", "b.txt")));
        Assert.True(File.Exists(Disk("browse/b.txt")) && !File.Exists(Disk("browse/a.txt")));
        // UploadButton goes up one level, to ftest where browse is listed. With nothing selected,
        // DownloadButton gives the no-file message. The next press goes up to myfile, where Share
        // is listed.
        b.Click("UploadButton");
        Assert.NotEqual("", Item(b, "browse"));
        Assert.Contains("您还没有选择文件", b.Click("DownloadButton"));
        b.Click("UploadButton");
        Assert.NotEqual("", Item(b, "Share"));
    }

    [Fact]
    public void Copy_and_cut_paste_into_another_folder()
    {
        var b = Into("paste");
        NewFolder(b, "src");
        NewFolder(b, "dst");
        Open(b, "src");
        UploadFile(b, "c.txt", [1, 2, 3]);
        UploadFile(b, "m.txt", [4]);
        UploadFile(b, "n", [5]);
        // Selects both c.txt and n, so the copy covers two files, one of them without an
        // extension.
        Open(b, "c.txt");
        Open(b, "n");
        b.Click("CopyButton");
        b.Click("UploadButton");
        Open(b, "dst");
        // imgplaster pastes the clipboard into the open folder, while the copies stay in src.
        b.Click("imgplaster");
        Assert.NotEqual("", Item(b, "c.txt"));
        Assert.True(File.Exists(Disk("paste/src/c.txt")) && File.Exists(Disk("paste/dst/c.txt")) && File.Exists(Disk("paste/dst/n")));

        b.Click("UploadButton");
        Open(b, "src");
        Open(b, "m.txt");
        // Cut followed by paste moves m.txt: it appears in dst and is gone from src.
        b.Click("CutButton");
        b.Click("UploadButton");
        Open(b, "dst");
        b.Click("imgplaster");
        Assert.True(File.Exists(Disk("paste/dst/m.txt")) && !File.Exists(Disk("paste/src/m.txt")));
    }

    [Fact]
    public void Download_then_delete_file_and_folder()
    {
        var b = Into("del");
        NewFolder(b, "gone");
        UploadFile(b, "d.bin", [9, 8, 7, 0, 255]);
        Open(b, "d.bin");
        // The download reply replaces Html with the file bytes, so the list page is saved and put
        // back before the next click.
        var page = b.Html;
        b.Click("DownloadButton");
        Assert.Equal(new byte[] { 9, 8, 7, 0, 255 }, b.Body);

        b.Html = page;
        b.Click("DeleteButton");
        Assert.False(File.Exists(Disk("del/d.bin")));
        Assert.Equal("", Item(b, "d.bin"));

        // After imgfolder, clicking the gone icon selects the folder, and DeleteButton then
        // removes the whole folder.
        b.Click("imgfolder");
        Open(b, "gone");
        b.Click("DeleteButton");
        Assert.False(Directory.Exists(Disk("del/gone")));
    }

    [Fact]
    public void Paste_with_nothing_chosen_says_so()
    {
        var b = site.Admin();
        b.Get("admin/FilesNet/index.aspx");
        Open(b, "myfile");
        // Pasting in myfile before any copy or cut must report that no file was chosen.
        b.Click("imgplaster");
        Assert.Contains("请选择要操作的文件", b.Html);
    }
}
