// Stand-in for the part of the COM runtime that Mono's AxHost lacks: on Windows, AxHost creates the
// native control from its CLSID, keeps it in its private field `instance` and calls the wrapper's
// AttachInterfaces. Here a stand-in control is handed in instead.
namespace LorveDex.LorroRa.Stubs
{
    using System.Reflection;
    using System.Windows.Forms;

    public static class ActiveXRuntime
    {
        /// <summary>
        /// Makes ocx the control's ActiveX control, so that GetOcx() returns it, and runs the
        /// wrapper's own AttachInterfaces.
        /// </summary>
        public static void Attach(AxHost control, object ocx)
        {
            const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(AxHost).GetField("instance", Instance).SetValue(control, ocx);
            typeof(AxHost).GetMethod("AttachInterfaces", Instance).Invoke(control, null);
        }
    }
}
