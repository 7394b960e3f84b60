/*
 * Property-only pair of an integer SID and StyleName text.
 */
namespace GalsanoModel
{
    public class Styles
    {
        public int SID { get; set; }
        public string StyleName { get; set; }
    }
}
