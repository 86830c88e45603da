// Uses both diagram wrappers as a caller would, on the stand-ins for the native controls, and
// prints what each stand-in received and what the MouseAction handlers got.
namespace LorveDex.LorroRa.Example
{
    using System;
    using System.Drawing;
    using System.Linq;
    using LorveDex.LorroRa.Stubs;
    using LorveDex.UserInterface;

    internal static class Program
    {
        private static void Main()
        {
            // Twenty colours, since DiagramTests shows that a 19-colour palette makes put_Palette
            // throw; red rises by 12 per index up to 228 at index 19, so the packed entries differ
            // only in their low byte.
            Color[] palette = Enumerable.Range(0, 20).Select(i => Color.FromArgb(255, 12 * i, 32, 48)).ToArray();
            // 14:30:36 reaches the StandIn control as Hours 14.51: 30 minutes add 0.5 and 36
            // seconds add 0.01.
            var moment = new DateTime(2026, 12, 14, 14, 30, 36);
            // readBack is filled by get_Setting from what put_Setting stored under the same
            // AppearanceID, so it prints the same text.
            object setting = "Tide heights", readBack;
            int width, height;

            var tidal = new AxZenriTixTidalDiagram();
            var tidalStandIn = new StandInTidalDiagram();
            // Attach must come before any other wrapper call, because without an attached control
            // every wrapper member throws InvalidActiveXStateException.
            ActiveXRuntime.Attach(tidal, tidalStandIn);
            tidal.Init("tide calculator");
            tidal.SetGeoObject("harbour");
            tidal.CurrentDateTime = moment;
            tidal.IsInputTimeGMT = true;
            tidal.IsOutputTimeGMT = false;
            tidal.DrawOffset = 90;
            tidal.Redraw();
            tidal.Reset();
            tidal.put_Palette(palette);
            // The palette enum declares no named values, so the indexes are cast from numbers; 0
            // and 19 are the first and last of the 20 colours.
            tidal.SetBackForeColor((ZenriTixPaletteIndexes)0, (ZenriTixPaletteIndexes)19);
            // StandInDiagram answers MinimumSize with its constants, so width and height become
            // 240 and 120.
            tidal.MinimumSize(out width, out height);
            tidal.put_Setting((AppearanceID)1, ref setting);
            tidal.get_Setting((AppearanceID)1, out readBack);
            // Print reads only the fields that the StandIn control stored, so it shows what the
            // wrapper passed on rather than what the wrapper reports back.
            Print("tidal", tidalStandIn, width, height, readBack);
            // The handler is added just before the multicaster call, which is the only thing that
            // raises it here; e.Hours and e.Minutes hold the double hours split into whole hours
            // and minutes.
            tidal.MouseAction += (sender, e) => Console.WriteLine(
                "tidal MouseAction from {0}: {1}-{2}-{3} {4}:{5:00}, height {6}",
                sender.GetType().Name, e.Year, e.Month, e.Day, e.Hours, e.Minutes, e.TideHeight);
            // The multicaster raises MouseAction on the wrapper itself, with the wrapper as
            // sender, so 13.5 hours arrives as Hours 13 and Minutes 30 and prints as 13:30.
            new AxZenriTixTidalDiagramEventMulticaster(tidal).MouseAction(2026, 12, 14, 13.5, 4.25);

            var stream = new AxZenriTixStreamDiagram();
            var streamStandIn = new StandInStreamDiagram();
            ActiveXRuntime.Attach(stream, streamStandIn);
            stream.Init("stream calculator");
            stream.SetGeoObject("strait");
            stream.CurrentDateTime = moment;
            stream.IsInputTimeGMT = false;
            stream.IsOutputTimeGMT = true;
            stream.DrawOffset = -30;
            // DisplayAbsoluteGraph is stored as the byte GraphRepresentationMode, which is nonzero
            // when the absolute graph is chosen.
            stream.DisplayAbsoluteGraph = true;
            stream.Redraw();
            stream.Reset();
            stream.put_Palette(palette);
            stream.SetBackForeColor((ZenriTixPaletteIndexes)19, (ZenriTixPaletteIndexes)0);
            stream.MinimumSize(out width, out height);
            stream.put_Setting((AppearanceID)2, ref setting);
            stream.get_Setting((AppearanceID)2, out readBack);
            Print("stream", streamStandIn, width, height, readBack);
            Console.WriteLine("stream: graph mode {0}", streamStandIn.GraphRepresentationMode);
            stream.MouseAction += (sender, e) => Console.WriteLine(
                "stream MouseAction from {0}: {1}-{2}-{3} {4}:{5:00}, speed {6}, direction {7}, flood {8}",
                sender.GetType().Name, e.Year, e.Month, e.Day, e.Hours, e.Minutes, e.Speed, e.Direction, e.IsFlood);
            // 9.75 hours prints as 9:45, and IsFlood is passed as the byte 1.
            new AxZenriTixStreamDiagramEventMulticaster(stream).MouseAction(2026, 12, 14, 9.75, 1.8, 245.0, 1);
        }

        private static void Print(string name, StandInDiagram standIn, int width, int height, object setting)
        {
            Console.WriteLine("{0}: Init({1}), SetGeoObject({2}), {3}-{4}-{5} at {6} hours, input GMT {7}, output GMT {8}, draw offset {9} min",
                name, standIn.Calculator, standIn.GeoObject, standIn.Year, standIn.Month, standIn.Day, standIn.Hours,
                standIn.InputTimeGMT, standIn.OutputTimeGMT, standIn.DrawOffset);
            Console.WriteLine("{0}: redrawn {1}, reset {2}, back/fore colour indexes {3}/{4}, minimum size {5}x{6}, setting \"{7}\"",
                name, standIn.RedrawCount, standIn.ResetCount, (int)standIn.BackColorIndex, (int)standIn.ForeColorIndex,
                width, height, setting);
            // Each packed colour prints as eight hex digits, so FromArgb(255, 12, 32, 48) at index
            // 1 shows as 0030200C.
            Console.WriteLine("{0}: palette {1}", name, string.Join(" ", standIn.Palette.Select(c => c.ToString("X8"))));
        }
    }
}
