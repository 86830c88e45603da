/*
 * Delegate for stream diagram MouseAction events, with parameters matching the dispatch method's
 * signature exactly.
 */
namespace LorveDex.LorroRa
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ICMCLStreamDiagramEvents_MouseActionEventHandler([In] int Year, [In] int Month, [In] int Day, [In] double Hours, [In] double Speed, [In] double Direction, [In] byte IsFlood);
}
