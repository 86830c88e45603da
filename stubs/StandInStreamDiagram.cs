// Stand-in for the native stream diagram control (ICMCLStreamDiagram), which is Windows-only. A
// renderer: it draws nothing; it keeps what it is handed and counts Redraw and Reset. Its events
// go out through the connection point of _ICMCLStreamDiagramEvents.
namespace LorveDex.LorroRa.Stubs
{
    using System;
    using System.Runtime.InteropServices;

#pragma warning disable 618 // UCOMIConnectionPointContainer is obsolete, but the stream event provider casts to it.
    public class StandInStreamDiagram : StandInDiagram, ICMCLStreamDiagram, UCOMIConnectionPointContainer
    {
        public readonly StandInConnectionPoint Events = new StandInConnectionPoint(typeof(_ICMCLStreamDiagramEvents).GUID);

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP) { ppCP = this.Events.Find(riid); }
        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

        /// <summary>
        /// Raises MouseAction on every advised sink, as the native control does when the diagram
        /// is clicked.
        /// </summary>
        public void RaiseMouseAction(int Year, int Month, int Day, double Hours, double Speed, double Direction, byte IsFlood)
        {
            foreach (_ICMCLStreamDiagramEvents sink in this.Events.Sinks.Values)
                sink.MouseAction(Year, Month, Day, Hours, Speed, Direction, IsFlood);
        }

        /// <summary>Nonzero when the absolute graph is drawn.</summary>
        public byte GraphRepresentationMode;

        public int StreamDiagram_Init(object pICMCLStreamCalculator) { this.Calculator = pICMCLStreamCalculator; return 0; }
        public int StreamDiagram_InitCurrentDateTime(int Year, int Month, int Day, double Hours) { return this.InitCurrentDateTime(Year, Month, Day, Hours); }
        public int StreamDiagram_SetInputTimeGMTStatus(byte IsInputTimeInGMTFormat) { this.InputTimeGMT = IsInputTimeInGMTFormat; return 0; }
        public int StreamDiagram_SetOutputTimeGMTStatus(byte IsOutputTimeInGMTFormat) { this.OutputTimeGMT = IsOutputTimeInGMTFormat; return 0; }
        public int StreamDiagram_SetGeoObject(object pIGeoObjectStream) { this.GeoObject = pIGeoObjectStream; return 0; }
        public int StreamDiagram_SetDrawOffset(int DrawOffset) { this.DrawOffset = DrawOffset; return 0; }
        public int StreamDiagram_GetInputTimeGMTStatus(out byte IsInputTimeInGMTFormat) { IsInputTimeInGMTFormat = this.InputTimeGMT; return 0; }
        public int StreamDiagram_GetOutputTimeGMTStatus(out byte IsOutputTimeInGMTFormat) { IsOutputTimeInGMTFormat = this.OutputTimeGMT; return 0; }
        public int StreamDiagram_GetDrawOffset(out int DrawOffset) { DrawOffset = this.DrawOffset; return 0; }
        public int StreamDiagram_RedrawDiagram() { this.RedrawCount++; return 0; }
        public int StreamDiagram_ResetDiagram() { this.ResetCount++; return 0; }
        public int StreamDiagram_SetGraphRepresentationMode(byte IsAbsoluteGraphNeeded) { this.GraphRepresentationMode = IsAbsoluteGraphNeeded; return 0; }
        public int StreamDiagram_GetGraphRepresentationMode(out byte IsAbsoluteGraphNeeded) { IsAbsoluteGraphNeeded = this.GraphRepresentationMode; return 0; }
    }
#pragma warning restore 618
}
