/*
 * Checks that each event multicaster raises the MouseAction event of the wrapper it is given, with
 * the wrapper as sender and the native arguments turned into an event object. No control is
 * attached here, so raising the event needs no native object. The hours arrive as a double and
 * come out split, so 13.5 becomes Hours 13 and Minutes 30.
 */
using LorveDex.LorroRa;
using Xunit;

namespace LorveDex.LorroRa.Tests
{
    public class MouseActionTests
    {
        [Fact]
        public void TidalMulticasterRaisesMouseActionOnTheControl()
        {
            using (var control = new AxZenriTixTidalDiagram())
            {
                object sender = null;
                _ICMCLTidalDiagramEvents_MouseActionEvent received = null;
                control.MouseAction += (s, e) => { sender = s; received = e; };

                new AxZenriTixTidalDiagramEventMulticaster(control).MouseAction(2026, 12, 14, 13.5, 4.25);

                // Assert.Same checks reference identity, so the sender must be the wrapper itself.
                Assert.Same(control, sender);
                Assert.Equal(new object[] { 2026, 12, 14, 13, 30, 4.25 },
                    new object[] { received.Year, received.Month, received.Day, received.Hours, received.Minutes, received.TideHeight });
            }
        }

        [Fact]
        public void StreamMulticasterRaisesMouseActionOnTheControl()
        {
            using (var control = new AxZenriTixStreamDiagram())
            {
                object sender = null;
                _ICMCLStreamDiagramEvents_MouseActionEvent received = null;
                control.MouseAction += (s, e) => { sender = s; received = e; };

                new AxZenriTixStreamDiagramEventMulticaster(control).MouseAction(2026, 12, 14, 13.5, 1.75, 245.0, 1);

                Assert.Same(control, sender);
                // IsFlood keeps its byte type, so the expected value is cast; a boxed int 1 would
                // not equal it.
                Assert.Equal(new object[] { 2026, 12, 14, 13, 30, 1.75, 245.0, (byte)1 },
                    new object[] { received.Year, received.Month, received.Day, received.Hours, received.Minutes,
                        received.Speed, received.Direction, received.IsFlood });
            }
        }
    }
}
