using LorveDex.GeoDatabase;
using LorveDex.UserInterface;
using System;
using System.Runtime.InteropServices;

namespace LorveDex.LorroRa
{
    #region SELRARATides Declarations
    /// <summary>
    /// Dispatch interop
    /// </summary>
    [ComImport, Guid("263D8F4B-39D6-4250-9467-0C02B958EE7E")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICMCLAstroCalculator
    {
        /// <summary>
        /// Astro_InitCurrentDateTime
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hours"></param>
        /// <param name="TimeZone"></param>
        /// <returns></returns>
        [PreserveSig, DispId(1)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_InitCurrentDateTime([In] int Year, [In] int Month, [In] int Day, [In] double Hours, [In] double TimeZone);
        /// <summary>
        /// Astro_SetObserver
        /// </summary>
        /// <param name="Lat"></param>
        /// <param name="Lon"></param>
        /// <returns></returns>
        [PreserveSig, DispId(2)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_SetObserver([In] double Lat, [In] double Lon);
        /// <summary>
        /// Astro_SetInputTimeGMTStatus
        /// </summary>
        /// <param name="IsInputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(3)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_SetInputTimeGMTStatus([In] byte IsInputTimeInGMTFormat);
        /// <summary>
        /// Astro_SetOutputTimeGMTStatus
        /// </summary>
        /// <param name="IsOutputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(4)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_SetOutputTimeGMTStatus([In] byte IsOutputTimeInGMTFormat);
        /// <summary>
        /// Astro_SunRise
        /// </summary>
        /// <param name="TwilightType"></param>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hrs"></param>
        /// <returns></returns>
        [PreserveSig, DispId(5)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_SunRise([In] Twilight TwilightType, out int Year, out int Month, out int Day, out double Hrs);
        /// <summary>
        /// Astro_SunSet
        /// </summary>
        /// <param name="TwilightType"></param>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hrs"></param>
        /// <returns></returns>
        [PreserveSig, DispId(6)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_SunSet([In] Twilight TwilightType, out int Year, out int Month, out int Day, out double Hrs);
        /// <summary>
        /// Astro_MoonRise
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hrs"></param>
        /// <returns></returns>
        [PreserveSig, DispId(7)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_MoonRise(out int Year, out int Month, out int Day, out double Hrs);
        /// <summary>
        /// Astro_MoonSet
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hrs"></param>
        /// <returns></returns>
        [PreserveSig, DispId(8)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_MoonSet(out int Year, out int Month, out int Day, out double Hrs);
        /// <summary>
        /// Astro_NextMoonPhase
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hrs"></param>
        /// <param name="MoonPhase"></param>
        /// <param name="Forward"></param>
        /// <returns></returns>
        [PreserveSig, DispId(9)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_NextMoonPhase(out int Year, out int Month, out int Day, out double Hrs, out MoonPhase MoonPhase, [In] int Forward);
        /// <summary>
        /// Astro_DaysFromFullMoon
        /// </summary>
        /// <param name="DaysFrom"></param>
        /// <param name="HoursFrom"></param>
        /// <returns></returns>
        [PreserveSig, DispId(10)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_DaysFromFullMoon(out int DaysFrom, out double HoursFrom);
        /// <summary>
        /// Astro_DaysTillFullMoon
        /// </summary>
        /// <param name="DaysTill"></param>
        /// <param name="HoursTill"></param>
        /// <returns></returns>
        [PreserveSig, DispId(11)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_DaysTillFullMoon(out int DaysTill, out double HoursTill);
        /// <summary>
        /// Astro_MoonIllumination
        /// </summary>
        /// <param name="Prc"></param>
        /// <returns></returns>
        [PreserveSig, DispId(12)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_MoonIllumination(out double Prc);
        /// <summary>
        /// Astro_MoonBrightLimb
        /// </summary>
        /// <param name="Angle"></param>
        /// <returns></returns>
        [PreserveSig, DispId(13)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_MoonBrightLimb(out double Angle);
        /// <summary>
        /// Astro_GetAltitudeAzimut
        /// </summary>
        /// <param name="Body"></param>
        /// <param name="Altitude"></param>
        /// <param name="Azimut"></param>
        /// <returns></returns>
        [PreserveSig, DispId(14)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_GetAltitudeAzimut([In] Planet Body, out double Altitude, out double Azimut);
        /// <summary>
        /// Astro_GetRiseSetTransit
        /// </summary>
        /// <param name="Body"></param>
        /// <param name="TwilightType"></param>
        /// <param name="RiseSetTransitStruct"></param>
        /// <returns></returns>
        [PreserveSig, DispId(15)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_GetRiseSetTransit([In] Planet Body, [In] Twilight TwilightType, out RiseSetTransit RiseSetTransitStruct);
        /// <summary>
        /// Astro_GetInputTimeGMTStatus
        /// </summary>
        /// <param name="IsInputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(16)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_GetInputTimeGMTStatus(out byte IsInputTimeInGMTFormat);
        /// <summary>
        /// Astro_GetOutputTimeGMTStatus
        /// </summary>
        /// <param name="IsOutputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(17)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_GetOutputTimeGMTStatus(out byte IsOutputTimeInGMTFormat);
        /// <summary>
        /// Astro_GetCurrentTimeAsGMT
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hours"></param>
        /// <param name="TimeZone"></param>
        /// <returns></returns>
        [PreserveSig, DispId(18)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_GetCurrentTimeAsGMT(out int Year, out int Month, out int Day, out double Hours, out double TimeZone);
        /// <summary>
        /// Astro_GetCurrentTimeAsLocal
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hours"></param>
        /// <param name="TimeZone"></param>
        /// <returns></returns>
        [PreserveSig, DispId(19)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_GetCurrentTimeAsLocal(out int Year, out int Month, out int Day, out double Hours, out double TimeZone);

        /// <summary>
        /// Astro_GetDeclinationAndRightAccession
        /// </summary>
        [PreserveSig, DispId(20)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Astro_GetDeclinationAndRightAccession([In] Planet Body, out double Declination, out double Accession);
    }

    /// <summary>
    /// Dispatch interop
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("86D69B4A-B50A-48b7-A731-26D2A42242EB")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface ICMCLStreamCalculator
    {
        /// <summary>
        /// Stream_InitCurrentDateTime
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hours"></param>
        /// <returns></returns>
        [PreserveSig, DispId(1)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Stream_InitCurrentDateTime([In] int Year, [In] int Month, [In] int Day, [In] double Hours);
        /// <summary>
        /// Stream_SetInputTimeGMTStatus
        /// </summary>
        /// <param name="IsInputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(2)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Stream_SetInputTimeGMTStatus([In] byte IsInputTimeInGMTFormat);
        /// <summary>
        /// Stream_SetOutputTimeGMTStatus
        /// </summary>
        /// <param name="IsOutputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(3)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Stream_SetOutputTimeGMTStatus([In] byte IsOutputTimeInGMTFormat);
        /// <summary>
        /// Stream_SetGeoObject
        /// </summary>
        /// <returns></returns>
        [PreserveSig, DispId(4)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Stream_SetGeoObject([In, MarshalAs(UnmanagedType.Interface)] IGeoObject GeoObject);
        /// <summary>
        /// Stream_GetInputTimeGMTStatus
        /// </summary>
        /// <param name="IsInputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(5)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Stream_GetInputTimeGMTStatus(out byte IsInputTimeInGMTFormat);
        /// <summary>
        /// Stream_GetOutputTimeGMTStatus
        /// </summary>
        /// <param name="IsOutputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(6)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Stream_GetOutputTimeGMTStatus(out byte IsOutputTimeInGMTFormat);
        /// <summary>
        /// Stream_GetCurrentTimeAsGMT
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hours"></param>
        /// <param name="TimeZone"></param>
        /// <returns></returns>
        [PreserveSig, DispId(7)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Stream_GetCurrentTimeAsGMT(out int Year, out int Month, out int Day, out double Hours, out double TimeZone);
        /// <summary>
        /// Stream_GetCurrentTimeAsLocal
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hours"></param>
        /// <param name="TimeZone"></param>
        /// <returns></returns>
        [PreserveSig, DispId(8)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Stream_GetCurrentTimeAsLocal(out int Year, out int Month, out int Day, out double Hours, out double TimeZone);
        /// <summary>
        /// Stream_CalcSingle
        /// </summary>
        /// <param name="Speed"></param>
        /// <param name="Direction"></param>
        /// <param name="IsFlood"></param>
        /// <returns></returns>
        [PreserveSig, DispId(9)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Stream_CalcSingle(out double Speed, out double Direction, out byte IsFlood);
        /// <summary>
        /// Stream_CalcArray
        /// No more then 63 items per time
        /// </summary>
        /// <param name="OffsetInHours"></param>
        /// <param name="TimeStepInHours"></param>
        /// <param name="NumberOfSteps"></param>
        /// <param name="StreamPropertiesArray">Number of items must be the same as NumberOfSteps (one for each time step)</param>
        /// <returns></returns>
        [PreserveSig, DispId(10)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Stream_CalcArray([In] double OffsetInHours, [In] double TimeStepInHours, [In] int NumberOfSteps, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] StreamProperties[] StreamPropertiesArray);
    }

    /// <summary>
    /// Dispatch interop
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("51C5867A-DA19-464f-80C6-FDB96DF5D7F8")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface ICMCLStreamDiagram
    {
        /// <summary>
        /// StreamDiagram_Init
        /// </summary>
        /// <param name="pICMCLStreamCalculator"></param>
        /// <returns></returns>
        [PreserveSig, DispId(1)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_Init([In, MarshalAs(UnmanagedType.IUnknown)] object pICMCLStreamCalculator);
        /// <summary>
        /// StreamDiagram_InitCurrentDateTime
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hours"></param>
        /// <returns></returns>
        [PreserveSig, DispId(2)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_InitCurrentDateTime([In] int Year, [In] int Month, [In] int Day, [In] double Hours);
        /// <summary>
        /// StreamDiagram_SetInputTimeGMTStatus
        /// </summary>
        /// <param name="IsInputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(3)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_SetInputTimeGMTStatus([In] byte IsInputTimeInGMTFormat);
        /// <summary>
        /// StreamDiagram_SetOutputTimeGMTStatus
        /// </summary>
        /// <param name="IsOutputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(4)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_SetOutputTimeGMTStatus([In] byte IsOutputTimeInGMTFormat);
        /// <summary>
        /// StreamDiagram_SetGeoObject
        /// </summary>
        /// <param name="pIGeoObjectStream"></param>
        /// <returns></returns>
        [PreserveSig, DispId(5)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_SetGeoObject([In, MarshalAs(UnmanagedType.IUnknown)] object pIGeoObjectStream);
        /// <summary>
        /// StreamDiagram_SetDrawOffset value in minutes
        /// </summary>
        /// <param name="DrawOffset"></param>
        /// <returns></returns>
        [PreserveSig, DispId(6)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_SetDrawOffset([In] int DrawOffset);
        /// <summary>
        /// StreamDiagram_GetInputTimeGMTStatus
        /// </summary>
        /// <param name="IsInputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(7)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_GetInputTimeGMTStatus(out byte IsInputTimeInGMTFormat);
        /// <summary>
        /// StreamDiagram_GetOutputTimeGMTStatus
        /// </summary>
        /// <param name="IsOutputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(8)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_GetOutputTimeGMTStatus(out byte IsOutputTimeInGMTFormat);
        /// <summary>
        /// StreamDiagram_GetDrawOffset value in minutes
        /// </summary>
        /// <param name="DrawOffset"></param>
        /// <returns></returns>
        [PreserveSig, DispId(9)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_GetDrawOffset(out int DrawOffset);
        /// <summary>
        /// StreamDiagram_RedrawDiagram
        /// </summary>
        /// <returns></returns>
        [PreserveSig, DispId(10)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_RedrawDiagram();
        /// <summary>
        /// StreamDiagram_ResetDiagram
        /// </summary>
        /// <returns></returns>
        [PreserveSig, DispId(11)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_ResetDiagram();
        /// <summary>
        /// StreamDiagram_SetGraphRepresentationMode
        /// </summary>
        /// <returns></returns>
        [PreserveSig, DispId(12)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_SetGraphRepresentationMode([In] byte IsAbsoluteGraphNeeded);
        /// <summary>
        /// StreamDiagram_GetGraphRepresentationMode
        /// </summary>
        /// <returns></returns>
        [PreserveSig, DispId(12)]
        [return: MarshalAs(UnmanagedType.Error)]
        int StreamDiagram_GetGraphRepresentationMode(out byte IsAbsoluteGraphNeeded);
    }

    /// <summary>
    /// Dispatch interop
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("D3BF8DE4-0BF2-42eb-A66E-DFBC1F4BB721")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface ICMCLTidalDiagram
    {
        /// <summary>
        /// TidalDiagram_Init
        /// </summary>
        /// <param name="SELRARATidalHLW"></param>
        /// <returns></returns>
        [PreserveSig, DispId(1)]
        [return: MarshalAs(UnmanagedType.Error)]
        int TidalDiagram_Init([In, MarshalAs(UnmanagedType.IUnknown)] object SELRARATidalHLW);
        /// <summary>
        /// TidalDiagram_InitCurrentDateTime
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="Hours"></param>
        /// <returns></returns>
        [PreserveSig, DispId(2)]
        [return: MarshalAs(UnmanagedType.Error)]
        int TidalDiagram_InitCurrentDateTime([In] int Year, [In] int Month, [In] int Day, [In] double Hours);
        /// <summary>
        /// TidalDiagram_SetInputTimeGMTStatus
        /// </summary>
        /// <param name="IsInputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(3)]
        [return: MarshalAs(UnmanagedType.Error)]
        int TidalDiagram_SetInputTimeGMTStatus([In] byte IsInputTimeInGMTFormat);
        /// <summary>
        /// TidalDiagram_SetOutputTimeGMTStatus
        /// </summary>
        /// <param name="IsOutputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(4)]
        [return: MarshalAs(UnmanagedType.Error)]
        int TidalDiagram_SetOutputTimeGMTStatus([In] byte IsOutputTimeInGMTFormat);
        /// <summary>
        /// TidalDiagram_SetGeoObject
        /// </summary>
        /// <param name="TidalHLWGeoObject"></param>
        /// <returns></returns>
        [PreserveSig, DispId(5)]
        [return: MarshalAs(UnmanagedType.Error)]
        int TidalDiagram_SetGeoObject([In, MarshalAs(UnmanagedType.IUnknown)] object TidalHLWGeoObject);
        /// <summary>
        /// TidalDiagram_SetDrawOffset value in minutes
        /// </summary>
        /// <param name="DrawOffset"></param>
        /// <returns></returns>
        [PreserveSig, DispId(6)]
        [return: MarshalAs(UnmanagedType.Error)]
        int TidalDiagram_SetDrawOffset([In] int DrawOffset);
        /// <summary>
        /// TidalDiagram_GetInputTimeGMTStatus
        /// </summary>
        /// <param name="IsInputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(7)]
        [return: MarshalAs(UnmanagedType.Error)]
        int TidalDiagram_GetInputTimeGMTStatus(out byte IsInputTimeInGMTFormat);
        /// <summary>
        /// TidalDiagram_GetOutputTimeGMTStatus
        /// </summary>
        /// <param name="IsOutputTimeInGMTFormat"></param>
        /// <returns></returns>
        [PreserveSig, DispId(8)]
        [return: MarshalAs(UnmanagedType.Error)]
        int TidalDiagram_GetOutputTimeGMTStatus(out byte IsOutputTimeInGMTFormat);
        /// <summary>
        /// TidalDiagram_GetDrawOffset value in minutes
        /// </summary>
        /// <param name="DrawOffset"></param>
        /// <returns></returns>
        [PreserveSig, DispId(9)]
        [return: MarshalAs(UnmanagedType.Error)]
        int TidalDiagram_GetDrawOffset(out int DrawOffset);
        /// <summary>
        /// TidalDiagram_RedrawDiagram
        /// </summary>
        /// <returns></returns>
        [PreserveSig, DispId(10)]
        [return: MarshalAs(UnmanagedType.Error)]
        int TidalDiagram_RedrawDiagram();
        /// <summary>
        /// TidalDiagram_ResetDiagram
        /// </summary>
        /// <returns></returns>
        [PreserveSig, DispId(11)]
        [return: MarshalAs(UnmanagedType.Error)]
        int TidalDiagram_ResetDiagram();
    }
    #endregion

    #region Misc
    /// <summary>
    /// This is the handler signature for mouse actions raised by the tidal diagram control.
    /// </summary>
    public delegate void AxZenriTixTidalDiagramEvent_MouseAction(
    object sender, _ICMCLTidalDiagramEvents_MouseActionEvent e);

    /// <summary>
    /// This is the handler signature for mouse actions raised by the stream diagram control.
    /// </summary>
    public delegate void AxZenriTixStreamDiagramEvent_MouseAction(
    object sender, _ICMCLStreamDiagramEvents_MouseActionEvent e);

    /// <summary>
    /// ClassInterfaceType.None keeps the runtime from generating a class interface for this
    /// provider, so COM sees only the interfaces it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class _ICMCLTidalDiagramEvents_EventProvider : _ICMCLTidalDiagramEvents_Event, IDisposable
    {
        /// <summary>
        /// It holds one sink helper per advised handler, and each carries the cookie that Unadvise
        /// needs.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// The argument is the native diagram object that sources the mouse events; it has to
        /// support connection points.
        /// </summary>
        public _ICMCLTidalDiagramEvents_EventProvider(Object eventSource)
        {
            // The constructor only casts; if the object does not implement
            // IConnectionPointContainer, an InvalidCastException is raised here rather than at the
            // first subscription.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)eventSource;
        }

        public void Dispose()
        {
            // Teardown is delegated to Finalize, so calling Dispose more than once repeats the
            // unadvise loop on the same sinks.
            this.Finalize();
            // This object declares no destructor, so this call has no finalizer to suppress.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This is an ordinary public method, not a destructor override, so the runtime never calls
        /// it on its own; it runs only through Dispose or an explicit call.
        /// </summary>
        public void Finalize()
        {
            // The same lock as the add and remove accessors is taken, so teardown cannot
            // interleave with a subscription change on another thread.
            lock (this)
            {
                // Without a connection point no handler was ever advised, so there is nothing to
                // unadvise or release.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    // Every recorded sink is unadvised before the connection point itself is
                    // released, because Unadvise needs a live connection point.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; ++index)
                    {
                        _ICMCLTidalDiagramEvents_SinkHelper aEventSinkHelper = (_ICMCLTidalDiagramEvents_SinkHelper)m_aEventSinkHelpers[index];
                        m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
                    }
                    // The connection point reference is released here but the field is not
                    // cleared, so a later Finalize or subscription reuses the released wrapper.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (System.Exception)
                {
                }
            }
        }

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // The id of the source events interface that the tidal diagram exposes;
            // the connection point cannot be found without it.
            System.Guid guid = typeof(_ICMCLTidalDiagramEvents).GUID;
            // FindConnectionPoint fails if the container does not expose this events interface;
            // the exception then surfaces from the add accessor and no sink is recorded.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            // The sink list is created only here, together with the connection point, so a
            // non-null m_ConnectionPoint implies a non-null list.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public event _ICMCLTidalDiagramEvents_MouseActionEventHandler MouseAction
        {
            add
            {
                lock (this)
                {
                    // The connection point is looked up lazily on the first subscription, so
                    // constructing the provider does not touch the native object until a handler
                    // is attached.
                    if (m_ConnectionPoint == null)
                        this.Init();
                    _ICMCLTidalDiagramEvents_SinkHelper aEventSink = new _ICMCLTidalDiagramEvents_SinkHelper();
                    // The sink is advised before its delegate is set, so a callback arriving
                    // between these two lines finds a null delegate; the sink helper has to
                    // tolerate that, and the two lines cannot be swapped without reviewing that
                    // helper.
                    m_ConnectionPoint.Advise(aEventSink, out aEventSink.m_dwCookie);
                    aEventSink.m_MouseActionDelegate = value;
                    // One sink helper and one connection-point cookie is kept per subscribed
                    // handler, so adding the same handler twice advises twice and needs two
                    // removes to undo.
                    m_aEventSinkHelpers.Add(aEventSink);
                }
            }
            remove
            {
                lock (this)
                {
                    // Before the first add, Init has never run and the list is null, so removing a
                    // handler that was never added is a no-op.
                    if (m_aEventSinkHelpers == null)
                        return;
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; ++index)
                    {
                        _ICMCLTidalDiagramEvents_SinkHelper aEventSink = (_ICMCLTidalDiagramEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Removal matches by delegate equality and takes only the first match, so
                        // a handler added twice stays advised once after a single remove.
                        if (aEventSink.m_MouseActionDelegate != null && aEventSink.m_MouseActionDelegate.Equals(value))
                        {
                            // The entry is removed from the list before Unadvise; if Unadvise
                            // throws, the cookie is no longer tracked and Finalize will not try to
                            // release it again.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(aEventSink.m_dwCookie);
                            // The loop stops at the first match, which also keeps the cached count
                            // valid after RemoveAt shrinks the list.
                            break;
                        }
                    }
                }
            }
        }
    }
    #endregion
}
