/*
 * Static pass-through to FenneTec.LinkService for GalsanoModel.Links. Each method hands its
 * argument straight to the matching service method and returns that result unchanged, with no
 * validation or state here.
 */
using System.Collections.Generic;

namespace BelmeRo
{
    public class LinkManager
    {
        public static IList<GalsanoModel.Links> get()
        {
            return FenneTec.LinkService.get();
        }
        public static int add(GalsanoModel.Links link)
        {
            return FenneTec.LinkService.add(link);
        }
        public static int Update(GalsanoModel.Links link)
        {
            return FenneTec.LinkService.Update(link);
        }
        public static int delete(int LID)
        {
            return FenneTec.LinkService.delete(LID);
        }
    }
}
