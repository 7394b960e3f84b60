/*
 * Static pass-through to FenneTec.BlogWService for GalsanoModel.BlogW: each method forwards its
 * argument unchanged and returns the service result, with no checks or state here.
 */
namespace BelmeRo
{
    public class BlogWManager
    {
        public static GalsanoModel.BlogW get_BID(int BID)
        {
            return FenneTec.BlogWService.get_BID(BID);
        }
        public static int add(GalsanoModel.BlogW w)
        {
            return FenneTec.BlogWService.add(w);
        }
        public static int delete(int BID)
        {
            return FenneTec.BlogWService.delete(BID);
        }
        public static int update(GalsanoModel.BlogW w)
        {
            return FenneTec.BlogWService.update(w);
        }
        /// <summary>
        /// Takes only BID, so what update_Liu changes is decided entirely by the service.
        /// </summary>
        public static int update_Liu(int BID)
        {
            return FenneTec.BlogWService.update_Liu(BID);
        }
        /// <summary>
        /// Looks up by a url string instead of BID; the string is forwarded untouched.
        /// </summary>
        public static GalsanoModel.BlogW get_URL(string url)
        {
            return FenneTec.BlogWService.get_URL(url);
        }
    }
}
