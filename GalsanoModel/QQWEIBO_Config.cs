/*
 * Property-only record holding three integers: ID, RID and SID.
 */
namespace GalsanoModel
{
    public class QQWEIBO_Config
    {
        public int ID { get; set; }
        public int RID { get; set; }
        public int SID { get; set; }
    }
}
