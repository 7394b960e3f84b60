namespace BelmeRo
{
    public class QQWEIBOManager
    {
        /// <summary>
        /// QQWEIBOManager.add
        /// </summary>
        public static int add(GalsanoModel.QQWEIBO qq)
        {
            return FenneTec.QQWEIBOService.add(qq);
        }
        /// <summary>
        /// QQWEIBOManager.Update
        /// </summary>
        public static int Update(GalsanoModel.QQWEIBO qq)
        {
            return FenneTec.QQWEIBOService.Update(qq);
        }
        /// <summary>
        /// QQWEIBOManager.delete
        /// </summary>
        public static int delete(int KID)
        {
            return FenneTec.QQWEIBOService.delete(KID);
        }
        /// <summary>
        /// QQWEIBOManager.get
        /// </summary>
        public static GalsanoModel.QQWEIBO get(int KID)
        {
            return FenneTec.QQWEIBOService.get(KID);
        }
    }
}
