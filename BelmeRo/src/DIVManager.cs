using System.Collections.Generic;

namespace BelmeRo
{
    public class DIVManager
    {
        /// <summary>
        /// DIVManager.get
        /// </summary>
        public static GalsanoModel.DIVS get(int DID)
        {
            return FenneTec.DIVService.get(DID);
        }
        /// <summary>
        /// DIVManager.get
        /// </summary>
        public static IList<GalsanoModel.DIVS> get()
        {
            return FenneTec.DIVService.get();
        }
        /// <summary>
        /// DIVManager.add
        /// </summary>
        public static int add(GalsanoModel.DIVS d)
        {
            return FenneTec.DIVService.add(d);
        }
        /// <summary>
        /// DIVManager.del
        /// </summary>
        public static int del(int DID)
        {
            return FenneTec.DIVService.del(DID);
        }
        /// <summary>
        /// DIVManager.update
        /// </summary>
        public static int update(GalsanoModel.DIVS d)
        {
            return FenneTec.DIVService.update(d);
        }
    }
}
