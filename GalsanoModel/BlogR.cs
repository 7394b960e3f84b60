/*
 * Property-only record linked to a blog by BID: author, time, content, IP text and two further
 * strings.
 */
using System;

namespace GalsanoModel
{
    public class BlogR
    {
        public int RID { get; set; }
        public int BID { get; set; }
        public string RAuthor { get; set; }
        public DateTime RTime { get; set; }
        public string RContent { get; set; }
        public string RIP { get; set; }
        public string RDz { get; set; }
        public string AContent { get; set; }
    }
}
