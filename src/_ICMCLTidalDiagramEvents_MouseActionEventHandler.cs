/*
 * Delegate for tidal diagram MouseAction events, matching the dispatch method's parameters.
 */
namespace LorveDex.LorroRa
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ICMCLTidalDiagramEvents_MouseActionEventHandler([In] int Year, [In] int Month, [In] int Day, [In] double Hours, [In] double TideHeight);
}
