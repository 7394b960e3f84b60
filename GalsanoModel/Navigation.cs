/*
 * Property-only navigation entry: NID, name and URL text, plus integers Npid and Visble.
 */
namespace GalsanoModel
{
    public class Navigation
    {
        public int NID { get; set; }
        public string Nname { get; set; }
        public string Nurl { get; set; }
        public int Npid { get; set; }
        public int Visble { get; set; }
    }
}
