/*
 * Static pass-through to FenneTec.WebIPService, returning the service results unchanged.
 */
namespace BelmeRo
{
    public class WebIPManager
    {
        public static GalsanoModel.WebIP get()
        {
            return FenneTec.WebIPService.get();
        }
        /// <summary>
        /// Takes no arguments, so what changes is chosen entirely by the service.
        /// </summary>
        public static int Update()
        {
            return FenneTec.WebIPService.Update();
        }
    }
}
