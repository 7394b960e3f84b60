/*
 * Static pass-through to FenneTec.QQWEIBOService for GalsanoModel.QQWEIBO records keyed by KID.
 * Each method forwards its argument unchanged and returns the service result.
 */
namespace BelmeRo
{
    public class QQWEIBOManager
    {
        public static int add(GalsanoModel.QQWEIBO qq)
        {
            return FenneTec.QQWEIBOService.add(qq);
        }
        public static int Update(GalsanoModel.QQWEIBO qq)
        {
            return FenneTec.QQWEIBOService.Update(qq);
        }
        public static int delete(int KID)
        {
            return FenneTec.QQWEIBOService.delete(KID);
        }
        public static GalsanoModel.QQWEIBO get(int KID)
        {
            return FenneTec.QQWEIBOService.get(KID);
        }
    }
}
