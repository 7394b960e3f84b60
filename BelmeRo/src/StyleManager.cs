namespace BelmeRo
{
    public class StyleManager
    {
        /// <summary>
        /// StyleManager.get
        /// </summary>
        public static GalsanoModel.Styles get()
        {
            return FenneTec.StyleService.get();
        }
        /// <summary>
        /// StyleManager.update
        /// </summary>
        public static int update(string name)
        {
            return FenneTec.StyleService.update(name);
        }
    }
}
