/*
 * Property-only record: integer SID, SContent text, an STime timestamp, SDz text.
 */
using System;

namespace GalsanoModel
{
    public class Sxin
    {
        public int SID { get; set; }
        public string SContent { get; set; }
        public DateTime STime { get; set; }
        public string SDz { get; set; }
    }
}
