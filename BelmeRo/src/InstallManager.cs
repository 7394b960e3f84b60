/*
 * Forwards a name and password unchanged to FenneTec.InstallService.to; it returns nothing, so no
 * result reaches the caller.
 */
namespace BelmeRo
{
    public class InstallManager
    {
        public static void to(string Name, string Pass)
        {
             FenneTec.InstallService.to(Name, Pass);
        }
    }
}
