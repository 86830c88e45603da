/*
 * Declares the COM types for a tide prediction component. A dual interface takes dates, GMT flags,
 * a geographic object and harmonic data as inputs. It returns heights, tide age, tidal type and
 * water-level series through out parameters and caller-supplied arrays. Each method returns its
 * HRESULT as an int instead of throwing, so callers must check it. The structs use sequential
 * layout to match native memory, and the event interfaces let .NET handlers subscribe to mouse
 * actions on the tidal and stream diagrams.
 */
namespace LorveDex.LorroRa
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// Dual interface: late-bound clients call methods by DispId, so the ids and the method order
    /// must stay as declared.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("F17BCC5F-9674-449f-B229-8A53F2F785D5")]
    public interface ICMCLTidalHLW
    {
        /// <summary>
        /// PreserveSig with UnmanagedType.Error hands back the HRESULT as a plain int, so a failure
        /// arrives as a negative value, not an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(1)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_InitCurrentDateTime([In] int Year, [In] int Month, [In] int Day, [In] double Hours);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(2)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_SetInputTimeGMTStatus([In] byte IsInputTimeInGMTFormat);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(3)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_SetOutputTimeGMTStatus([In] byte IsOutputTimeInGMTFormat);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(4)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_SetGeoObject([In, MarshalAs(UnmanagedType.Interface)] LorveDex.GeoDatabase.IGeoObject GeoObject);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(5)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_SetHarmonics([In, MarshalAs(UnmanagedType.BStr)] string Harmonics, [In] double TimeZone);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(6)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_GetInputTimeGMTStatus(out byte IsInputTimeInGMTFormat);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(7)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_GetOutputTimeGMTStatus(out byte bIsOutputTimeInGMTFormat);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(8)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_GetCurrentTimeAsGMT(out int Year, out int Month, out int Day, out double Hours, out double TimeZone);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(9)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_GetCurrentTimeAsLocal(out int Year, out int Month, out int Day, out double Hours, out double TimeZone);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(10)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_GetTidalType(out TidalType Type);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(11)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_GetAgeOfTide(out double AgeOfTide);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(12)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_PredictSingle(out double Height);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(13)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_GetTimeSinceHighWater(out double HWTime);
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(14)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_GetTimeSinceLowWater(out double LWTime);
        /// <summary>
        /// No length is passed for HLWTimes, so the caller must size the array. NoHWTimes and
        /// NoLWTimes return the counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(15)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_GetTimesOfHighLow([Out, MarshalAs(UnmanagedType.LPArray)] WaterLevels[] HLWTimes, out int NoHWTimes, out int NoLWTimes);
        /// <summary>
        /// SizeParamIndex=2 ties the marshalled length of HLWTimes to NumberOfSteps, so the array
        /// needs at least that many elements. Six steps of 0.5 hours from offset 0 cover times 0 to
        /// 2.5 hours.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(16)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Tidal_PredictArray([In] double OffsetInHours, [In] double TimeStepInHours, [In] int NumberOfSteps, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=2)] WaterLevels[] HLWTimes);
    }

    /// <summary>
    /// The values are fixed codes shared with native code. NewMoon is 0 although it is declared
    /// last, so keep the numbers if the members are reordered.
    /// </summary>
    public enum MoonPhase
    {
        FirstQuarter = 1,
        FullMoon = 2,
        LastQuarter = 3,
        NewMoon = 0
    }

    /// <summary>
    /// Sun is 0 and Moon is 1, which is not the declaration order. The values cross the boundary,
    /// not the order.
    /// </summary>
    public enum Planet
    {
        Jupiter = 5,
        Mars = 4,
        Mercury = 2,
        Moon = 1,
        Neptune = 8,
        Pluto = 9,
        Saturn = 6,
        Sun = 0,
        Uranus = 7,
        Venus = 3
    }

    /// <summary>
    /// With Pack=8, each double aligns to 8 bytes. YearRise, MonthRise and DayRise take offsets 0,
    /// 2 and 4, two padding bytes follow, and HoursRise starts at 8. The Set and Transit groups
    /// repeat this at 16 and 32, so reordering fields would break the native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct RiseSetTransit
    {
        public ushort YearRise;
        public ushort MonthRise;
        public ushort DayRise;
        public double HoursRise;
        public ushort YearSet;
        public ushort MonthSet;
        public ushort DaySet;
        public double HoursSet;
        public ushort YearTransit;
        public ushort MonthTransit;
        public ushort DayTransit;
        public double HoursTransit;
        /// <summary>
        /// The int sits at offset 48, and padding to a multiple of 8 gives the struct a total size
        /// of 56 bytes.
        /// </summary>
        public int Circumpolar;
    }

    /// <summary>
    /// Year, Month and Day sit at 0, 4 and 8, and four padding bytes put Hours at 16. Speed and
    /// Direction follow at 24 and 32, and IsFlood at 40.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct StreamProperties
    {
        public int Year;
        public int Month;
        public int Day;
        public double Hours;
        public double Speed;
        public double Direction;
        /// <summary>
        /// This is a byte rather than bool because a bool struct field marshals as four bytes by
        /// default.
        /// </summary>
        public byte IsFlood;
    }

    public enum TidalType
    {
        MixedDiurnal = 2,
        MixedSemiDiurnal = 1,
        SemiDiurnal = 0,
        Diurnal = 3
    }

    public enum Twilight
    {
        Astronomical = 0,
        Civil = 2,
        Nautical = 1,
        UpperLimb = 3
    }

    /// <summary>
    /// The layout matches StreamProperties up to Hours at 16, then WaterLevel at 24 and the two
    /// flag bytes at 32 and 33. Each element therefore takes 40 bytes in the arrays that
    /// Tidal_GetTimesOfHighLow and Tidal_PredictArray fill.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct WaterLevels
    {
        public int Year;
        public int Month;
        public int Day;
        public double Hours;
        public double WaterLevel;
        public byte IsHighLowWaterValue;
        public byte IsHighWater;
    }

    /// <summary>
    /// This is a dispatch-only source interface, so MouseAction arrives through IDispatch as DispId
    /// 1.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("907877AC-1DE6-41fd-B97F-DAEF6A957E9E")]
    public interface _ICMCLStreamDiagramEvents
    {
        [DispId(1)]
        void MouseAction([In] int Year, [In] int Month, [In] int Day, [In] double Hours, [In] double Speed, [In] double Direction, [In] byte IsFlood);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("18DCE7D9-C445-4861-A15B-9190E638AE6D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ICMCLTidalDiagramEvents
    {
        [DispId(1)]
        void MouseAction([In] int Year, [In] int Month, [In] int Day, [In] double Hours, [In] double TideHeight);
    }

    /// <summary>
    /// ComEventInterface pairs this .NET event with the source interface and the provider class, so
    /// adding a MouseAction handler subscribes it to the diagram's events.
    /// </summary>
    [ComEventInterface(typeof(_ICMCLTidalDiagramEvents), typeof(_ICMCLTidalDiagramEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ICMCLTidalDiagramEvents_Event
    {
        event _ICMCLTidalDiagramEvents_MouseActionEventHandler MouseAction;
    }

    [ComVisible(false), ComEventInterface(typeof(_ICMCLStreamDiagramEvents), typeof(_ICMCLStreamDiagramEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICMCLStreamDiagramEvents_Event
    {
        event _ICMCLStreamDiagramEvents_MouseActionEventHandler MouseAction;
    }
}
