namespace BelmeRo
{
    public class WebInfoManager
    {
        /// <summary>
        /// WebInfoManager.get
        /// </summary>
        public static GalsanoModel.WebInfo get()
        {
            return FenneTec.WebInfoService.get();
        }
        /// <summary>
        /// WebInfoManager.Update
        /// </summary>
        public static int Update(GalsanoModel.WebInfo web)
        {
            return FenneTec.WebInfoService.Update(web);
        }
    }
}
