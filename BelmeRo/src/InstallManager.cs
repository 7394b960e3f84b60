namespace BelmeRo
{
    public class InstallManager
    {
        /// <summary>
        /// InstallManager.to
        /// </summary>
        public static void to(string Name, string Pass)
        {
             FenneTec.InstallService.to(Name, Pass);
        }
    }
}
