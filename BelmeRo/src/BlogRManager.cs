/*
 * Static pass-through to FenneTec.BlogRService for GalsanoModel.BlogR records: each method
 * forwards its arguments unchanged and returns the service result, with no checks or state of its
 * own.
 */
using System.Collections.Generic;

namespace BelmeRo
{
    public class BlogRManager
    {
        public static IList<GalsanoModel.BlogR> get(int BID)
        {
            return FenneTec.BlogRService.get(BID);
        }
        public static int delete(int RID)
        {
            return FenneTec.BlogRService.delete(RID);
        }
        /// <summary>
        /// Keyed by BID rather than RID, unlike delete, so the service receives a different kind of
        /// id here.
        /// </summary>
        public static int delete_BID(int BID)
        {
            return FenneTec.BlogRService.delete_BID(BID);
        }
        public static int add(GalsanoModel.BlogR r)
        {
            return FenneTec.BlogRService.add(r);
        }
        public static int update(int RID, string AContent)
        {
            return FenneTec.BlogRService.update(RID, AContent);
        }
    }
}
