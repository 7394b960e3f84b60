/*
 * Property-only link record: integer LID plus name, address and description text.
 */
namespace GalsanoModel
{
    public class Links
    {
        public int LID { get; set; }
        public string LName { get; set; }
        public string Lurl { get; set; }
        public string LDesc { get; set; }
    }
}
