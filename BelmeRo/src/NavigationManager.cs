/*
 * Static pass-through to FenneTec.NavigationService for GalsanoModel.Navigation: each method hands
 * its argument straight to the matching service method and returns the result without change.
 */
using System.Collections.Generic;

namespace BelmeRo
{
    public class NavigationManager
    {
        public static GalsanoModel.Navigation NavId(int NID)
        {
            return FenneTec.NavigationService.NavId(NID);
        }
        public static IList<GalsanoModel.Navigation> Navigationselect()
        {
            return FenneTec.NavigationService.Navigationselect();
        }
        public static int NavigationDel(int NID)
        {
            return FenneTec.NavigationService.NavigationDel(NID);
        }
        /// <summary>
        /// Despite the SQL suffix, no SQL is built here; the Navigation object goes straight to the
        /// service.
        /// </summary>
        public static int NavigationEditSQL(GalsanoModel.Navigation nav)
        {
            return FenneTec.NavigationService.NavigationEditSQL(nav);
        }
        public static int NavigationAdd(GalsanoModel.Navigation nav)
        {
            return FenneTec.NavigationService.NavigationAdd(nav);
        }
    }
}
