/*
 * Property-only record: integer KID plus KEYNAME, KEYPASS and QQ strings.
 */
namespace GalsanoModel
{
    public class QQWEIBO
    {
        public int KID { get; set; }
        public string KEYNAME { get; set; }
        public string KEYPASS { get; set; }
        public string QQ { get; set; }
    }
}
