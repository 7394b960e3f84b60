/*
 * Property-only message record: MID, IP text, content, MTime timestamp, an integer RVisble and
 * RContent text.
 */
using System;

namespace GalsanoModel
{
    public class Message
    {
        public int MID { get; set; }
        public string IP { get; set; }
        public string MContent { get; set; }
        public DateTime MTime { get; set; }
        public int RVisble { get; set; }
        public string RContent { get; set; }
    }
}
