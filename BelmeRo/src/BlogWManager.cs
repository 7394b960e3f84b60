namespace BelmeRo
{
    public class BlogWManager
    {
        /// <summary>
        /// BlogWManager.get_BID
        /// </summary>
        public static GalsanoModel.BlogW get_BID(int BID)
        {
            return FenneTec.BlogWService.get_BID(BID);
        }
        /// <summary>
        /// BlogWManager.add
        /// </summary>
        public static int add(GalsanoModel.BlogW w)
        {
            return FenneTec.BlogWService.add(w);
        }
        /// <summary>
        /// BlogWManager.delete
        /// </summary>
        public static int delete(int BID)
        {
            return FenneTec.BlogWService.delete(BID);
        }
        /// <summary>
        /// BlogWManager.update
        /// </summary>
        public static int update(GalsanoModel.BlogW w)
        {
            return FenneTec.BlogWService.update(w);
        }
        /// <summary>
        /// BlogWManager.update_Liu
        /// </summary>
        public static int update_Liu(int BID)
        {
            return FenneTec.BlogWService.update_Liu(BID);
        }
        /// <summary>
        /// BlogWManager.get_URL
        /// </summary>
        public static GalsanoModel.BlogW get_URL(string url)
        {
            return FenneTec.BlogWService.get_URL(url);
        }
    }
}
