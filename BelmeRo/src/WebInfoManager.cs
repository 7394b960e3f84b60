/*
 * Static pass-through to FenneTec.WebInfoService: both methods forward to the service and return
 * its GalsanoModel.WebInfo or int result unchanged.
 */
namespace BelmeRo
{
    public class WebInfoManager
    {
        public static GalsanoModel.WebInfo get()
        {
            return FenneTec.WebInfoService.get();
        }
        public static int Update(GalsanoModel.WebInfo web)
        {
            return FenneTec.WebInfoService.Update(web);
        }
    }
}
