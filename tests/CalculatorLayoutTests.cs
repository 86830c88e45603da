using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Xunit;

namespace LorveDex.LorroRa.Tests
{
    /// <summary>
    /// The native calculators are dual interfaces: IUnknown's three slots and IDispatch's four come
    /// before their own methods. Each declaration is called here on a native-style object whose
    /// vtable records the slot that a call lands on.
    /// </summary>
    public class CalculatorLayoutTests
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int QueryInterface(IntPtr self, ref Guid iid, out IntPtr instance);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int AddRefOrRelease(IntPtr self);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int InitCurrentDateTime(IntPtr self, int year, int month, int day, double hours);

        // The object is never freed: its runtime wrapper may still call Release at shutdown.
        private static readonly List<Delegate> LiveSlots = new List<Delegate>();
        private static int calledSlot = -1;

        private static object NativeObject()
        {
            const int slotCount = 10;
            IntPtr vtable = Marshal.AllocHGlobal(IntPtr.Size * slotCount);
            IntPtr self = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(self, vtable);
            var slots = new List<Delegate>
            {
                new QueryInterface((IntPtr s, ref Guid iid, out IntPtr instance) => { instance = s; return 0; }),
                new AddRefOrRelease(s => 1),
                new AddRefOrRelease(s => 1),
            };
            for (int index = slots.Count; index < slotCount; index++)
            {
                int slot = index;
                slots.Add(new InitCurrentDateTime((s, y, m, d, h) => { calledSlot = slot; return 0; }));
            }
            for (int index = 0; index < slotCount; index++)
                Marshal.WriteIntPtr(vtable, index * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(slots[index]));
            LiveSlots.AddRange(slots);
            return Marshal.GetObjectForIUnknown(self);
        }

        [Fact]
        public void CalculatorsCallTheirFirstMethodAfterTheIDispatchSlots()
        {
            calledSlot = -1;
            ((ICMCLTidalHLW)NativeObject()).Tidal_InitCurrentDateTime(2026, 12, 14, 13.5);
            Assert.Equal(7, calledSlot);

            calledSlot = -1;
            ((ICMCLAstroCalculator)NativeObject()).Astro_InitCurrentDateTime(2026, 12, 14, 13.5, 0.0);
            Assert.Equal(7, calledSlot);

            calledSlot = -1;
            ((ICMCLStreamCalculator)NativeObject()).Stream_InitCurrentDateTime(2026, 12, 14, 13.5);
            Assert.Equal(7, calledSlot);
        }
    }
}
