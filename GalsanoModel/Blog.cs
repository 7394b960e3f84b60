/*
 * Property-only record of a blog entry: an integer BID, title, content, author and Burl text, a
 * BTime timestamp, and four more integers.
 */
using System;

namespace GalsanoModel
{
    public class Blog
    {
        public int BID { get; set; }
        public string BTitle { get; set; }
        public string BContent { get; set; }
        public string BAuthor { get; set; }
        public DateTime BTime { get; set; }
        public string Burl { get; set; }
        public int TID { get; set; }
        public int DID { get; set; }
        public int Tops { get; set; }
        public int Ons { get; set; }
    }
}
