/*
 * Doubles each single quote, so a'b becomes a''b. A null input gives null.
 */
using System;

namespace FenneTec
{
    internal static partial class SqlText
    {
        //转义单引号
        public static string Quote(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
    }
}
