using System.Collections.Generic;

namespace BelmeRo
{
    public class MessageManager
    {
        /// <summary>
        /// MessageManager.select
        /// </summary>
        public static IList<GalsanoModel.Message> select()
        {
            return FenneTec.MessageService.select();
        }
        /// <summary>
        /// MessageManager.delete
        /// </summary>
        public static int delete(int MID)
        {
            return FenneTec.MessageService.delete(MID);
        }
        /// <summary>
        /// MessageManager.Update
        /// </summary>
        public static int Update(int MID, string content, int visble)
        {
            return FenneTec.MessageService.Update(MID, content, visble);
        }
        /// <summary>
        /// MessageManager.add
        /// </summary>
        public static int add(GalsanoModel.Message mess)
        {
            return FenneTec.MessageService.add(mess);
        }
    }
}
