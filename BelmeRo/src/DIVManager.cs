/*
 * Static pass-through to FenneTec.DIVService for GalsanoModel.DIVS: every method forwards its
 * arguments unchanged and returns the service result with no extra logic.
 */
using System.Collections.Generic;

namespace BelmeRo
{
    public class DIVManager
    {
        public static GalsanoModel.DIVS get(int DID)
        {
            return FenneTec.DIVService.get(DID);
        }
        /// <summary>
        /// This parameterless overload returns the list form, while get(DID) returns a single DIVS.
        /// </summary>
        public static IList<GalsanoModel.DIVS> get()
        {
            return FenneTec.DIVService.get();
        }
        public static int add(GalsanoModel.DIVS d)
        {
            return FenneTec.DIVService.add(d);
        }
        public static int del(int DID)
        {
            return FenneTec.DIVService.del(DID);
        }
        public static int update(GalsanoModel.DIVS d)
        {
            return FenneTec.DIVService.update(d);
        }
    }
}
