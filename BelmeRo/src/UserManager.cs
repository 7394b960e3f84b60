/*
 * Static pass-through to FenneTec.UserService for GalsanoModel.Users: every method forwards its
 * arguments unchanged and returns the service result.
 */
namespace BelmeRo
{
    public class UserManager
    {
        public static GalsanoModel.Users get(string UserName)
        {
            return FenneTec.UserService.get(UserName);
        }
        /// <summary>
        /// This class does no checking of UName or Password itself; the int result comes straight
        /// from the service.
        /// </summary>
        public static int Pass(string UName, string Password)
        {
            return FenneTec.UserService.Pass(UName, Password);
        }
        public static int Update(GalsanoModel.Users user)
        {
            return FenneTec.UserService.Update(user);
        }
    }
}
