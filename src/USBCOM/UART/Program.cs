namespace Fennovel.BP.USBCOM.UART
{
    /// <summary>
    /// The serial layer's view of the wire mode chosen in the main window
    /// (Fennovel.BP.Program.ComLine). On a single wire the sent frame comes back on the input, which
    /// is half duplex.
    /// </summary>
    internal static class Program
    {
        internal enum _ComLine
        {
            FullDuplex,
            HalfDuplex
        }

        internal static _ComLine ComLine
        {
            get
            {
                return Fennovel.BP.Program.ComLine == COMMLINE.SINGLE ? _ComLine.HalfDuplex : _ComLine.FullDuplex;
            }
        }
    }
}
