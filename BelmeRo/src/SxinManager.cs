using System.Collections.Generic;

namespace BelmeRo
{
    public class SxinManager
    {
        /// <summary>
        /// SxinManager.get
        /// </summary>
        public static IList<GalsanoModel.Sxin> get()
        {
            return FenneTec.SxinService.get();
        }
        /// <summary>
        /// SxinManager.add
        /// </summary>
        public static int add(GalsanoModel.Sxin s)
        {
            return FenneTec.SxinService.add(s);
        }
        /// <summary>
        /// SxinManager.delete
        /// </summary>
        public static int delete(int SID)
        {
            return FenneTec.SxinService.delete(SID);
        }
    }
}
