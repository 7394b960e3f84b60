/*
 * Property-only pair of two integers, ID and IPNum.
 */
namespace GalsanoModel
{
    public class WebIP
    {
        public int ID { get; set; }
        public int IPNum { get; set; }
    }
}
