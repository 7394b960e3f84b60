/*
 * Property-only record of a DID with Title and DIV text.
 */
namespace GalsanoModel
{
    public class DIVS
    {
        public int DID { get; set; }
        public string Title { get; set; }
        public string DIV { get; set; }
    }
}
