/*
 * Static pass-through to FenneTec.StyleService: both methods forward to the service and return its
 * result unchanged.
 */
namespace BelmeRo
{
    public class StyleManager
    {
        public static GalsanoModel.Styles get()
        {
            return FenneTec.StyleService.get();
        }
        public static int update(string name)
        {
            return FenneTec.StyleService.update(name);
        }
    }
}
