/*
 * Static pass-through to FenneTec.SxinService for GalsanoModel.Sxin records: each method forwards
 * its argument unchanged and returns the service result, with no checks here.
 */
using System.Collections.Generic;

namespace BelmeRo
{
    public class SxinManager
    {
        public static IList<GalsanoModel.Sxin> get()
        {
            return FenneTec.SxinService.get();
        }
        public static int add(GalsanoModel.Sxin s)
        {
            return FenneTec.SxinService.add(s);
        }
        public static int delete(int SID)
        {
            return FenneTec.SxinService.delete(SID);
        }
    }
}
