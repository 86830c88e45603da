/*
 * Checks that each diagram wrapper, once attached to its StandIn control, turns its .NET-typed
 * properties and appearance calls into the native parameters that the control records.
 * ActiveXRuntime.Attach has to come first in every test, because it gives the wrapper its control.
 * The StandIn control keeps every value it receives, so the assertions read its fields directly
 * and compare them with what the wrapper reports back. The palette conversion is checked through
 * one marker colour and through a palette of the wrong size.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LorveDex.LorroRa.Stubs;
using LorveDex.UserInterface;
using Xunit;

namespace LorveDex.LorroRa.Tests
{
    /// <summary>
    /// The wrappers on the stand-ins for the native controls, attached as AxHost attaches them.
    /// They are not disposed: AxHost.Dispose releases its control with Marshal.ReleaseComObject,
    /// which takes only COM objects.
    /// </summary>
    public class DiagramTests
    {
        private static Color[] Palette(int count)
        {
            // Only index 7 differs from white; FromArgb(255, 16, 32, 48) packs as 0x00302010, with
            // blue in the high byte and red in the low byte.
            return Enumerable.Range(0, count).Select(i => i == 7 ? Color.FromArgb(255, 16, 32, 48) : Color.White).ToArray();
        }

        [Fact]
        public void TidalDiagramHandsItsMomentFlagsAndOffsetToTheNativeControl()
        {
            var control = new AxZenriTixTidalDiagram();
            var native = new StandInTidalDiagram();
            ActiveXRuntime.Attach(control, native);

            control.CurrentDateTime = new DateTime(2026, 3, 9, 6, 15, 0);
            control.IsInputTimeGMT = true;
            control.DrawOffset = 45;

            // 6:15 becomes 6.25 hours, because the minutes are divided by 60 into the double.
            Assert.Equal(new object[] { 2026, 3, 9, 6.25 }, new object[] { native.Year, native.Month, native.Day, native.Hours });
            Assert.True(control.IsInputTimeGMT);
            // IsOutputTimeGMT was never set in this test, so it stays false.
            Assert.False(control.IsOutputTimeGMT);
            Assert.Equal(45, control.DrawOffset);
        }

        [Fact]
        public void StreamDiagramHandsItsMomentFlagsOffsetAndGraphModeToTheNativeControl()
        {
            var control = new AxZenriTixStreamDiagram();
            var native = new StandInStreamDiagram();
            ActiveXRuntime.Attach(control, native);

            control.CurrentDateTime = new DateTime(2026, 3, 9, 14, 30, 36);
            control.IsOutputTimeGMT = true;
            control.DrawOffset = -20;
            control.DisplayAbsoluteGraph = true;

            // 30 minutes and 36 seconds add 0.51, so the seconds count too; the comparison uses
            // ten decimal places, which allows for rounding in the double.
            Assert.Equal(14.51, native.Hours, 10);
            Assert.True(control.IsOutputTimeGMT);
            Assert.False(control.IsInputTimeGMT);
            Assert.Equal(-20, control.DrawOffset);
            Assert.True(control.DisplayAbsoluteGraph);
        }

        [Fact]
        public void TidalDiagramAppearance()
        {
            var control = new AxZenriTixTidalDiagram();
            var native = new StandInTidalDiagram();
            ActiveXRuntime.Attach(control, native);
            object value = 3.5, readBack;

            control.put_Palette(Palette(20));
            control.put_Setting((AppearanceID)4, ref value);
            control.get_Setting((AppearanceID)4, out readBack);

            Assert.Equal(0x00302010u, native.Palette[7]);
            Assert.Equal(3.5, readBack);
            // A 19-colour palette is refused with InvalidActiveXStateException even though a
            // control is attached, so a short palette fails rather than being padded.
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.put_Palette(Palette(19)));
        }

        [Fact]
        public void StreamDiagramAppearance()
        {
            var control = new AxZenriTixStreamDiagram();
            var native = new StandInStreamDiagram();
            ActiveXRuntime.Attach(control, native);
            object value = "knots", readBack;

            control.put_Palette(Palette(20));
            control.put_Setting((AppearanceID)2, ref value);
            control.get_Setting((AppearanceID)2, out readBack);

            Assert.Equal(0x00302010u, native.Palette[7]);
            Assert.Equal("knots", readBack);
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.put_Palette(Palette(19)));
        }
    }
}
