namespace BelmeRo
{
    public class WebIPManager
    {
        /// <summary>
        /// WebIPManager.get
        /// </summary>
        public static GalsanoModel.WebIP get()
        {
            return FenneTec.WebIPService.get();
        }
        /// <summary>
        /// WebIPManager.Update
        /// </summary>
        public static int Update()
        {
            return FenneTec.WebIPService.Update();
        }
    }
}
