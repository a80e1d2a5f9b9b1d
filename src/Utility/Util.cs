using System;
using System.Threading;

namespace Fennovel.BP.Utility
{
    internal static class Util
    {
        /// <summary>
        /// Blocks the calling thread for the given span.
        /// </summary>
        public static void Delay(TimeSpan span)
        {
            Thread.Sleep(span);
        }
    }
}
