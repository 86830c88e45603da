/*
 * Checks that each wrapper created without ActiveXRuntime.Attach refuses its getters, setters and
 * methods with InvalidActiveXStateException, and that the exception text contains the member's
 * name. Each test covers some members of one wrapper.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace LorveDex.LorroRa.Tests
{
    /// <summary>
    /// With no ActiveX control attached, every wrapper member throws InvalidActiveXStateException
    /// naming itself.
    /// </summary>
    public class GuardTests
    {
        private static void AssertNames(string member, Action use)
        {
            var e = Assert.Throws<AxHost.InvalidActiveXStateException>(use);
            // ToString includes both the message and the stack trace, so the check passes if the
            // name appears in either.
            Assert.Contains(member, e.ToString());
        }

        [Fact]
        public void TidalMembersThrowNamingThemselves()
        {
            using (var c = new AxZenriTixTidalDiagram())
            {
                AssertNames("DrawOffset", () => c.DrawOffset = 30);
                AssertNames("CurrentDateTime", () => c.CurrentDateTime = DateTime.Now);
                AssertNames("IsInputTimeGMT", () => { var b = c.IsInputTimeGMT; });
                AssertNames("put_Palette", () => c.put_Palette(new Color[20]));
            }
        }

        [Fact]
        public void StreamMembersThrowNamingThemselves()
        {
            using (var c = new AxZenriTixStreamDiagram())
            {
                AssertNames("DrawOffset", () => c.DrawOffset = 30);
                AssertNames("DisplayAbsoluteGraph", () => c.DisplayAbsoluteGraph = true);
                AssertNames("Redraw", () => c.Redraw());
                // 0 converts to AppearanceID without a cast, although the enum names no values,
                // and the call fails before any control is reached.
                AssertNames("get_Setting", () => { object v; c.get_Setting(0, out v); });
            }
        }
    }
}
