/*
 * Static facade over FenneTec.BlogService for GalsanoModel.Blog records. Every method passes its
 * arguments unchanged to the service method of the same name and returns that result directly. It
 * adds no validation, caching, exception handling or shared state, and needs no call order.
 * Callers get exactly what the service returns, including its int results and any null or empty
 * list, so the service decides what those values mean.
 */
using System.Collections.Generic;

namespace BelmeRo
{
    public class BlogManager
    {
        public static IList<GalsanoModel.Blog> get()
        {
            return FenneTec.BlogService.get();
        }
        public static int BlogAdd(GalsanoModel.Blog log)
        {
            return FenneTec.BlogService.BlogAdd(log);
        }
        public static IList<GalsanoModel.Blog> BlogTID(int TID)
        {
            return FenneTec.BlogService.BlogTID(TID);
        }
        public static GalsanoModel.Blog BlogBID(int BID)
        {
            return FenneTec.BlogService.BlogBID(BID);
        }
        public static int BlogDel(int BID)
        {
            return FenneTec.BlogService.BlogDel(BID);
        }
        public static int BlogUpdate(GalsanoModel.Blog log)
        {
            return FenneTec.BlogService.BlogUpdate(log);
        }
        public static int BlodDID(int BID, int DID)
        {
            return FenneTec.BlogService.BlodDID(BID, DID);
        }
        public static int BlodTop(int BID, int Tops)
        {
            return FenneTec.BlogService.BlodTop(BID, Tops);
        }
        public static int BlodOn(int BID, int Ons)
        {
            return FenneTec.BlogService.BlodOn(BID, Ons);
        }
        public static int BlogType(int TID)
        {
            return FenneTec.BlogService.BlogType(TID);
        }
        public static IList<GalsanoModel.Blog> gets()
        {
            return FenneTec.BlogService.gets();
        }
        /// <summary>
        /// Overload of get that takes a Name string; the string is forwarded as given, null
        /// included, and the service decides how it matches.
        /// </summary>
        public static IList<GalsanoModel.Blog> get(string Name)
        {
            return FenneTec.BlogService.get(Name);
        }
    }
}
