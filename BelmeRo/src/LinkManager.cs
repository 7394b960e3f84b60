using System.Collections.Generic;

namespace BelmeRo
{
    public class LinkManager
    {
        /// <summary>
        /// LinkManager.get
        /// </summary>
        public static IList<GalsanoModel.Links> get()
        {
            return FenneTec.LinkService.get();
        }
        /// <summary>
        /// LinkManager.add
        /// </summary>
        public static int add(GalsanoModel.Links link)
        {
            return FenneTec.LinkService.add(link);
        }
        /// <summary>
        /// LinkManager.Update
        /// </summary>
        public static int Update(GalsanoModel.Links link)
        {
            return FenneTec.LinkService.Update(link);
        }
        /// <summary>
        /// LinkManager.delete
        /// </summary>
        public static int delete(int LID)
        {
            return FenneTec.LinkService.delete(LID);
        }
    }
}
