namespace BelmeRo
{
    public class QQWEIBO_ConfigManager
    {
        /// <summary>
        /// QQWEIBO_ConfigManager.update
        /// </summary>
        public static int update(GalsanoModel.QQWEIBO_Config con)
        {
            return FenneTec.QQWEIBO_ConfigService.update(con);
        }
        /// <summary>
        /// QQWEIBO_ConfigManager.get
        /// </summary>
        public static GalsanoModel.QQWEIBO_Config get(int ID)
        {
            return FenneTec.QQWEIBO_ConfigService.get(ID);
        }
    }
}
