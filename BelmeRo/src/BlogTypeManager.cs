using System.Collections.Generic;

namespace BelmeRo
{
    public class BlogTypeManager
    {
        /// <summary>
        /// BlogTypeManager.get
        /// </summary>
        public static IList<GalsanoModel.BlogTypes> get()
        {
            return FenneTec.BlogTypeService.get();
        }
        /// <summary>
        /// BlogTypeManager.BlogTypeAdd
        /// </summary>
        public static int BlogTypeAdd(string TName)
        {
            return FenneTec.BlogTypeService.BlogTypeAdd(TName);
        }
        /// <summary>
        /// BlogTypeManager.BlogTypeDel
        /// </summary>
        public static int BlogTypeDel(int TID)
        {
            return FenneTec.BlogTypeService.BlogTypeDel(TID);
        }
        /// <summary>
        /// BlogTypeManager.BlogTypeUpdate
        /// </summary>
        public static int BlogTypeUpdate(GalsanoModel.BlogTypes type)
        {
            return FenneTec.BlogTypeService.BlogTypeUpdate(type);
        }
        /// <summary>
        /// BlogTypeManager.BlogTypeTID
        /// </summary>
        public static GalsanoModel.BlogTypes BlogTypeTID(int TID)
        {
            return FenneTec.BlogTypeService.BlogTypeTID(TID);
        }
    }
}
