using System.Collections.Generic;

namespace BelmeRo
{
    public class NavigationManager
    {
        /// <summary>
        /// NavigationManager.NavId
        /// </summary>
        public static GalsanoModel.Navigation NavId(int NID)
        {
            return FenneTec.NavigationService.NavId(NID);
        }
        /// <summary>
        /// NavigationManager.Navigationselect
        /// </summary>
        public static IList<GalsanoModel.Navigation> Navigationselect()
        {
            return FenneTec.NavigationService.Navigationselect();
        }
        /// <summary>
        /// NavigationManager.NavigationDel
        /// </summary>
        public static int NavigationDel(int NID)
        {
            return FenneTec.NavigationService.NavigationDel(NID);
        }
        /// <summary>
        /// NavigationManager.NavigationEditSQL
        /// </summary>
        public static int NavigationEditSQL(GalsanoModel.Navigation nav)
        {
            return FenneTec.NavigationService.NavigationEditSQL(nav);
        }
        /// <summary>
        /// NavigationManager.NavigationAdd
        /// </summary>
        public static int NavigationAdd(GalsanoModel.Navigation nav)
        {
            return FenneTec.NavigationService.NavigationAdd(nav);
        }
    }
}
