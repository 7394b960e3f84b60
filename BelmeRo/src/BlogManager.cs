using System.Collections.Generic;

namespace BelmeRo
{
    public class BlogManager
    {
        /// <summary>
        /// BlogManager.get
        /// </summary>
        public static IList<GalsanoModel.Blog> get()
        {
            return FenneTec.BlogService.get();
        }
        /// <summary>
        /// BlogManager.BlogAdd
        /// </summary>
        public static int BlogAdd(GalsanoModel.Blog log)
        {
            return FenneTec.BlogService.BlogAdd(log);
        }
        /// <summary>
        /// BlogManager.BlogTID
        /// </summary>
        public static IList<GalsanoModel.Blog> BlogTID(int TID)
        {
            return FenneTec.BlogService.BlogTID(TID);
        }
        /// <summary>
        /// BlogManager.BlogBID
        /// </summary>
        public static GalsanoModel.Blog BlogBID(int BID)
        {
            return FenneTec.BlogService.BlogBID(BID);
        }
        /// <summary>
        /// BlogManager.BlogDel
        /// </summary>
        public static int BlogDel(int BID)
        {
            return FenneTec.BlogService.BlogDel(BID);
        }
        /// <summary>
        /// BlogManager.BlogUpdate
        /// </summary>
        public static int BlogUpdate(GalsanoModel.Blog log)
        {
            return FenneTec.BlogService.BlogUpdate(log);
        }
        /// <summary>
        /// BlogManager.BlodDID
        /// </summary>
        public static int BlodDID(int BID, int DID)
        {
            return FenneTec.BlogService.BlodDID(BID, DID);
        }
        /// <summary>
        /// BlogManager.BlodTop
        /// </summary>
        public static int BlodTop(int BID, int Tops)
        {
            return FenneTec.BlogService.BlodTop(BID, Tops);
        }
        /// <summary>
        /// BlogManager.BlodOn
        /// </summary>
        public static int BlodOn(int BID, int Ons)
        {
            return FenneTec.BlogService.BlodOn(BID, Ons);
        }
        /// <summary>
        /// BlogManager.BlogType
        /// </summary>
        public static int BlogType(int TID)
        {
            return FenneTec.BlogService.BlogType(TID);
        }
        /// <summary>
        /// BlogManager.gets
        /// </summary>
        public static IList<GalsanoModel.Blog> gets()
        {
            return FenneTec.BlogService.gets();
        }
        /// <summary>
        /// BlogManager.get
        /// </summary>
        public static IList<GalsanoModel.Blog> get(string Name)
        {
            return FenneTec.BlogService.get(Name);
        }
    }
}
