/*
 * Static pass-through to FenneTec.BlogTypeService for GalsanoModel.BlogTypes: every method hands
 * its arguments straight to the matching service method and returns the result untouched, adding
 * no validation.
 */
using System.Collections.Generic;

namespace BelmeRo
{
    public class BlogTypeManager
    {
        public static IList<GalsanoModel.BlogTypes> get()
        {
            return FenneTec.BlogTypeService.get();
        }
        /// <summary>
        /// Takes only the name string; no BlogTypes object is built here, and the service receives
        /// TName exactly as given.
        /// </summary>
        public static int BlogTypeAdd(string TName)
        {
            return FenneTec.BlogTypeService.BlogTypeAdd(TName);
        }
        public static int BlogTypeDel(int TID)
        {
            return FenneTec.BlogTypeService.BlogTypeDel(TID);
        }
        public static int BlogTypeUpdate(GalsanoModel.BlogTypes type)
        {
            return FenneTec.BlogTypeService.BlogTypeUpdate(type);
        }
        public static GalsanoModel.BlogTypes BlogTypeTID(int TID)
        {
            return FenneTec.BlogTypeService.BlogTypeTID(TID);
        }
    }
}
