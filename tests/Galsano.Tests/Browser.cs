using System.Net;
using System.Text.RegularExpressions;

namespace Galsano.Tests;

// A cookie-keeping client that fills and posts Web Forms pages the way a browser does.
public class Browser
{
    public readonly CookieContainer Cookies = new();
    readonly HttpClient http;
    public Uri Page;
    public string Html = "";
    public HttpResponseMessage Response;
    public byte[] Body;

    public Browser(string url)
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = new Uri(url), Timeout = TimeSpan.FromMinutes(2) };
    }

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    // Posts the page's form with its current values, the given fields, and the button pressed.
    public string Submit(string button, params (string, string)[] fields)
    {
        var form = Fields();
        foreach (var (k, v) in fields) form[Name(k)] = v;
        if (button != null) form[Name(button)] = Value(button);
        return Post(form);
    }

    // __doPostBack(target, argument), as a LinkButton or a grid command does.
    public string PostBack(string target, string argument = "", params (string, string)[] fields)
    {
        var form = Fields();
        foreach (var (k, v) in fields) form[Name(k)] = v;
        form["__EVENTTARGET"] = target;
        form["__EVENTARGUMENT"] = argument;
        return Post(form);
    }

    // An ImageButton press: name.x and name.y.
    public string Click(string imageButton)
    {
        var form = Fields();
        var name = Name(imageButton);
        form[name + ".x"] = "1";
        form[name + ".y"] = "1";
        return Post(form);
    }

    // Posts the form as multipart with a file in the given file input.
    public string Upload(string button, string fileInput, string fileName, byte[] bytes, params (string, string)[] fields)
    {
        var form = Fields();
        foreach (var (k, v) in fields) form[Name(k)] = v;
        if (button != null) form[Name(button)] = Value(button);
        var content = new MultipartFormDataContent();
        foreach (var (k, v) in form) content.Add(new StringContent(v), k);
        content.Add(new ByteArrayContent(bytes), Name(fileInput), fileName);
        return Post(form, content);
    }

    public string Post(Dictionary<string, string> form, HttpContent content = null)
    {
        var action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value;
        var req = new HttpRequestMessage(HttpMethod.Post, new Uri(Page, WebUtility.HtmlDecode(action)))
        { Content = content ?? new FormUrlEncodedContent(form) };
        return Send(req);
    }

    string Send(HttpRequestMessage req)
    {
        Response = http.SendAsync(req).Result;
        Page = Response.RequestMessage.RequestUri;
        Body = Response.Content.ReadAsByteArrayAsync().Result;
        return Html = System.Text.Encoding.UTF8.GetString(Body);
    }

    // The grid row (<tr>) that holds text.
    public string Row(string text) =>
        Regex.Matches(Html, "<tr.*?</tr>", RegexOptions.Singleline).First(m => m.Value.Contains(text)).Value;

    // The UniqueID of the control with the given id in the row that holds text (input name or __doPostBack target).
    public string InRow(string text, string id) =>
        Regex.Match(Row(text), "([\\w$]+\\$" + id + ")(?=[\"&])").Groups[1].Value;

    // The __doPostBack target of the first link after text.
    public string LinkAfter(string text) =>
        Regex.Match(Html, Regex.Escape(text) + ".*?__doPostBack\\((?:'|&#39;)([^'&]+)", RegexOptions.Singleline).Groups[1].Value;

    // The full name of the control whose id or name ends with id.
    public string Name(string id)
    {
        var m = Regex.Match(Html, "name=\"((?:[^\"]*\\$)?" + Regex.Escape(id) + ")\"");
        return m.Success ? m.Groups[1].Value : id;
    }

    string Value(string name)
    {
        var m = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(Name(name)) + "\"[^>]*>");
        var v = Regex.Match(m.Value, "value=\"([^\"]*)\"");
        return v.Success ? WebUtility.HtmlDecode(v.Groups[1].Value) : "1";
    }

    // What a browser would send: inputs (checked ones for radios and checkboxes), textareas, selected options.
    public Dictionary<string, string> Fields()
    {
        var form = new Dictionary<string, string>();
        var formHtml = Regex.Match(Html, "<form.*?</form>", RegexOptions.Singleline).Value;
        foreach (Match m in Regex.Matches(formHtml, "<input[^>]*>"))
        {
            string Attr(string a) => WebUtility.HtmlDecode(Regex.Match(m.Value, "\\s" + a + "=\"([^\"]*)\"").Groups[1].Value);
            var type = Attr("type").ToLower();
            if (Attr("name") == "" || type is "submit" or "image" or "button" or "file" || m.Value.Contains("disabled=")) continue;
            if (type is "radio" or "checkbox" && !m.Value.Contains("checked")) continue;
            form[Attr("name")] = type is "radio" or "checkbox" && Attr("value") == "" ? "on" : Attr("value");
        }
        foreach (Match m in Regex.Matches(formHtml, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        foreach (Match m in Regex.Matches(formHtml, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var opt = Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected");
            if (!opt.Success) opt = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(opt.Groups[1].Success ? opt.Groups[1].Value : opt.Groups[2].Value);
        }
        return form;
    }
}
