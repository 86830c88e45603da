// Stand-in for the native tidal diagram control (ICMCLTidalDiagram), which is Windows-only. A
// renderer: it draws nothing; it keeps what it is handed and counts Redraw and Reset. Its events
// go out through the connection point of _ICMCLTidalDiagramEvents.
namespace LorveDex.LorroRa.Stubs
{
    using System;
    using System.Runtime.InteropServices.ComTypes;

    public class StandInTidalDiagram : StandInDiagram, ICMCLTidalDiagram, IConnectionPointContainer
    {
        public readonly StandInConnectionPoint Events = new StandInConnectionPoint(typeof(_ICMCLTidalDiagramEvents).GUID);

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { ppCP = this.Events.Find(riid); }
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

        /// <summary>
        /// Raises MouseAction on every advised sink, as the native control does when the diagram
        /// is clicked.
        /// </summary>
        public void RaiseMouseAction(int Year, int Month, int Day, double Hours, double TideHeight)
        {
            foreach (_ICMCLTidalDiagramEvents sink in this.Events.Sinks.Values)
                sink.MouseAction(Year, Month, Day, Hours, TideHeight);
        }

        public int TidalDiagram_Init(object SELRARATidalHLW) { this.Calculator = SELRARATidalHLW; return 0; }
        public int TidalDiagram_InitCurrentDateTime(int Year, int Month, int Day, double Hours) { return this.InitCurrentDateTime(Year, Month, Day, Hours); }
        public int TidalDiagram_SetInputTimeGMTStatus(byte IsInputTimeInGMTFormat) { this.InputTimeGMT = IsInputTimeInGMTFormat; return 0; }
        public int TidalDiagram_SetOutputTimeGMTStatus(byte IsOutputTimeInGMTFormat) { this.OutputTimeGMT = IsOutputTimeInGMTFormat; return 0; }
        public int TidalDiagram_SetGeoObject(object TidalHLWGeoObject) { this.GeoObject = TidalHLWGeoObject; return 0; }
        public int TidalDiagram_SetDrawOffset(int DrawOffset) { this.DrawOffset = DrawOffset; return 0; }
        public int TidalDiagram_GetInputTimeGMTStatus(out byte IsInputTimeInGMTFormat) { IsInputTimeInGMTFormat = this.InputTimeGMT; return 0; }
        public int TidalDiagram_GetOutputTimeGMTStatus(out byte IsOutputTimeInGMTFormat) { IsOutputTimeInGMTFormat = this.OutputTimeGMT; return 0; }
        public int TidalDiagram_GetDrawOffset(out int DrawOffset) { DrawOffset = this.DrawOffset; return 0; }
        public int TidalDiagram_RedrawDiagram() { this.RedrawCount++; return 0; }
        public int TidalDiagram_ResetDiagram() { this.ResetCount++; return 0; }
    }
}
