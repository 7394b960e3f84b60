/*
 * Property-only site settings record: integers WID and Visble, and strings for the site name,
 * title, URL, WebIcp, keywords, remark, music, WCause and WContent.
 */
namespace GalsanoModel
{
    public class WebInfo
    {
        public int WID { get; set; }
        public string WebName { get; set; }
        public string TitleName { get; set; }
        public string WebUrl { get; set; }
        public string WebIcp { get; set; }
        public string WebKeys { get; set; }
        public string Remark { get; set; }
        public string music { get; set; }
        public int Visble { get; set; }
        public string WCause { get; set; }
        public string WContent { get; set; }
    }
}
