/*
 * Property-only pair of an integer TID and TName text.
 */
namespace GalsanoModel
{
    public class BlogTypes
    {
        public int TID { get; set; }
        public string TName { get; set; }
    }
}
