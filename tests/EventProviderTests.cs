/*
 * Exercises the event providers directly against the connection points of the StandIn controls,
 * with no wrapper involved. Each handler added to a provider advises a sink of its own, so the
 * Sinks dictionary grows by one per handler and RaiseMouseAction calls each sink. Removing a
 * handler unadvises only that handler's sink, and Dispose unadvises the rest. The two raises come
 * before and after the removal, so the first handler sees one event and the second handler sees
 * both.
 */
using System.Collections.Generic;
using LorveDex.LorroRa.Stubs;
using Xunit;

namespace LorveDex.LorroRa.Tests
{
    /// <summary>
    /// The COM event providers on the stand-ins' connection points, created as the CLR creates them
    /// for a native diagram object.
    /// </summary>
    public class EventProviderTests
    {
        [Fact]
        public void TidalProviderAdvisesOneSinkPerHandlerAndUnadvisesThem()
        {
            var native = new StandInTidalDiagram();
            // The provider looks up the connection point by the events interface GUID;
            // StandInTidalDiagram answers through the ComTypes container.
            var provider = new _ICMCLTidalDiagramEvents_EventProvider(native);
            var first = new List<string>();
            var second = new List<string>();
            _ICMCLTidalDiagramEvents_MouseActionEventHandler one = (y, m, d, h, t) => first.Add($"{y}-{m}-{d} {h} {t}");
            _ICMCLTidalDiagramEvents_MouseActionEventHandler two = (y, m, d, h, t) => second.Add($"{y}-{m}-{d} {h} {t}");

            provider.MouseAction += one;
            provider.MouseAction += two;
            native.RaiseMouseAction(2026, 12, 14, 13.5, 4.25);
            provider.MouseAction -= one;
            native.RaiseMouseAction(2026, 12, 15, 2.0, 1.5);

            Assert.Equal(new[] { "2026-12-14 13.5 4.25" }, first);
            // The interpolated strings print 2.0 as 2, so the second event reads "2 1.5".
            Assert.Equal(new[] { "2026-12-14 13.5 4.25", "2026-12-15 2 1.5" }, second);
            // The one sink left is the sink advised for the second handler.
            Assert.Single(native.Events.Sinks);
            provider.Dispose();
            Assert.Empty(native.Events.Sinks);
        }

        [Fact]
        public void StreamProviderAdvisesOneSinkPerHandlerAndUnadvisesThem()
        {
            var native = new StandInStreamDiagram();
            // StandInStreamDiagram answers through the older UCOM container, because the stream
            // provider casts to that interface.
            var provider = new _ICMCLStreamDiagramEvents_EventProvider(native);
            var first = new List<string>();
            var second = new List<string>();
            _ICMCLStreamDiagramEvents_MouseActionEventHandler one = (y, m, d, h, s, dir, f) => first.Add($"{y}-{m}-{d} {h} {s} {dir} {f}");
            _ICMCLStreamDiagramEvents_MouseActionEventHandler two = (y, m, d, h, s, dir, f) => second.Add($"{y}-{m}-{d} {h} {s} {dir} {f}");

            provider.MouseAction += one;
            provider.MouseAction += two;
            native.RaiseMouseAction(2026, 12, 14, 9.75, 1.8, 245.0, 1);
            provider.MouseAction -= one;
            native.RaiseMouseAction(2026, 12, 15, 3.0, 0.5, 65.0, 0);

            Assert.Equal(new[] { "2026-12-14 9.75 1.8 245 1" }, first);
            Assert.Equal(new[] { "2026-12-14 9.75 1.8 245 1", "2026-12-15 3 0.5 65 0" }, second);
            Assert.Single(native.Events.Sinks);
            provider.Dispose();
            // After Dispose no sink is left, even though the second handler was never removed.
            Assert.Empty(native.Events.Sinks);
        }
    }
}
