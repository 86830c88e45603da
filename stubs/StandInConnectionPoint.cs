// Stand-in for the connection point through which a native diagram control sources its events.
// It keeps each advised sink under a new cookie until it is unadvised. It serves both the
// ComTypes and the older UCOM interfaces, as the two event providers use one or the other.
namespace LorveDex.LorroRa.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using ComTypes = System.Runtime.InteropServices.ComTypes;

#pragma warning disable 618 // UCOMIConnectionPoint is obsolete, but the stream event provider uses it.
    public class StandInConnectionPoint : ComTypes.IConnectionPoint, UCOMIConnectionPoint
    {
        private readonly Guid iid;
        private int lastCookie = 0;

        /// <summary>The advised sinks, by cookie.</summary>
        public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();

        public StandInConnectionPoint(Guid iid)
        {
            this.iid = iid;
        }

        /// <summary>
        /// Answers for the events interface of this point; the native control fails any other
        /// with CONNECT_E_NOCONNECTION.
        /// </summary>
        public StandInConnectionPoint Find(Guid riid)
        {
            if (riid != this.iid)
                throw new COMException("No connection point for " + riid, unchecked((int)0x80040200));
            return this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++this.lastCookie;
            this.Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            this.Sinks.Remove(dwCookie);
        }

        public void GetConnectionInterface(out Guid pIID) { pIID = this.iid; }
        void ComTypes.IConnectionPoint.GetConnectionPointContainer(out ComTypes.IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
        void UCOMIConnectionPoint.GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
        void ComTypes.IConnectionPoint.EnumConnections(out ComTypes.IEnumConnections ppEnum) { throw new NotImplementedException(); }
        void UCOMIConnectionPoint.EnumConnections(out UCOMIEnumConnections ppEnum) { throw new NotImplementedException(); }
    }
#pragma warning restore 618
}
