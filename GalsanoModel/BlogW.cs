/*
 * Property-only record: WID and BID integers, Tag text, integer Liu, Url.
 */
namespace GalsanoModel
{
    public class BlogW
    {
        public int WID { get; set; }
        public int BID { get; set; }
        public string Tag { get; set; }
        public int Liu { get; set; }
        public string Url { get; set; }
    }
}
