/*
 * Static pass-through to FenneTec.QQWEIBO_ConfigService: both methods forward their argument
 * unchanged and return the service result.
 */
namespace BelmeRo
{
    public class QQWEIBO_ConfigManager
    {
        public static int update(GalsanoModel.QQWEIBO_Config con)
        {
            return FenneTec.QQWEIBO_ConfigService.update(con);
        }
        public static GalsanoModel.QQWEIBO_Config get(int ID)
        {
            return FenneTec.QQWEIBO_ConfigService.get(ID);
        }
    }
}
