using System.Collections.Generic;

namespace BelmeRo
{
    public class BlogRManager
    {
        /// <summary>
        /// BlogRManager.get
        /// </summary>
        public static IList<GalsanoModel.BlogR> get(int BID)
        {
            return FenneTec.BlogRService.get(BID);
        }
        /// <summary>
        /// BlogRManager.delete
        /// </summary>
        public static int delete(int RID)
        {
            return FenneTec.BlogRService.delete(RID);
        }
        /// <summary>
        /// BlogRManager.delete_BID
        /// </summary>
        public static int delete_BID(int BID)
        {
            return FenneTec.BlogRService.delete_BID(BID);
        }
        /// <summary>
        /// BlogRManager.add
        /// </summary>
        public static int add(GalsanoModel.BlogR r)
        {
            return FenneTec.BlogRService.add(r);
        }
        /// <summary>
        /// BlogRManager.update
        /// </summary>
        public static int update(int RID, string AContent)
        {
            return FenneTec.BlogRService.update(RID, AContent);
        }
    }
}
