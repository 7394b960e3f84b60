/*
 * Static pass-through to FenneTec.MessageService for GalsanoModel.Message: every method forwards
 * its arguments unchanged and returns the service result.
 */
using System.Collections.Generic;

namespace BelmeRo
{
    public class MessageManager
    {
        public static IList<GalsanoModel.Message> select()
        {
            return FenneTec.MessageService.select();
        }
        public static int delete(int MID)
        {
            return FenneTec.MessageService.delete(MID);
        }
        /// <summary>
        /// visble is passed on as an int, unchanged; the values it accepts are set by the service.
        /// </summary>
        public static int Update(int MID, string content, int visble)
        {
            return FenneTec.MessageService.Update(MID, content, visble);
        }
        public static int add(GalsanoModel.Message mess)
        {
            return FenneTec.MessageService.add(mess);
        }
    }
}
