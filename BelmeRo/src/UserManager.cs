namespace BelmeRo
{
    public class UserManager
    {
        /// <summary>
        /// UserManager.get
        /// </summary>
        public static GalsanoModel.Users get(string UserName)
        {
            return FenneTec.UserService.get(UserName);
        }
        /// <summary>
        /// UserManager.Pass
        /// </summary>
        public static int Pass(string UName, string Password)
        {
            return FenneTec.UserService.Pass(UName, Password);
        }
        /// <summary>
        /// UserManager.Update
        /// </summary>
        public static int Update(GalsanoModel.Users user)
        {
            return FenneTec.UserService.Update(user);
        }
    }
}
