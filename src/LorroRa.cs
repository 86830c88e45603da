/*
 * Provides the COM event plumbing for the stream diagram: one sink object per subscribed handler,
 * plus a provider that advises and unadvises those sinks on the event source's connection point.
 * The first added handler finds the connection point by the event interface's GUID. Each added
 * handler then advises a new sink and stores it with its cookie. Removing a handler unadvises the
 * first sink that holds an equal delegate. Dispose unadvises all stored sinks and releases the
 * connection point, with every list change done under a lock on the provider.
 */
namespace LorveDex.LorroRa
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// AxInterop.LorroRa Event Callback Sink Helper/Multicaster Classes
	/// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public sealed class _ICMCLStreamDiagramEvents_SinkHelper: _ICMCLStreamDiagramEvents 
	{

		/// <summary>
		/// The cookie returned by Advise; Unadvise needs it to detach this sink.
		/// </summary>
		public int m_dwCookie = 0;
		public _ICMCLStreamDiagramEvents_MouseActionEventHandler m_MouseActionDelegate = null;

		public _ICMCLStreamDiagramEvents_SinkHelper(){}
		 
		/// <summary>
		/// Called by the COM source. It is ignored while no delegate is set, which also covers a
		/// callback that arrives between Advise and the delegate assignment.
		/// </summary>
		public void MouseAction(int Year, int Month, int Day, double Hours, double Speed, double Direction, byte IsFlood)
		{
			if (m_MouseActionDelegate != null)
				m_MouseActionDelegate(Year, Month, Day, Hours, Speed, Direction, IsFlood);
		}
	}	

	/// <summary>
	/// Event delegate multicaster class
	/// </summary>
	internal sealed class _ICMCLStreamDiagramEvents_EventProvider : _ICMCLStreamDiagramEvents_Event, IDisposable
	{
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint; 
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer; 

		public _ICMCLStreamDiagramEvents_EventProvider(System.Object eventSource) 
		{
			// Casting a COM object that lacks this interface throws InvalidCastException.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)eventSource; 
		}

		public void Dispose()
		{
			// Runs the cleanup in Finalize and then calls GC.SuppressFinalize.
			Finalize();
			System.GC.SuppressFinalize(this);
		}

		public void Finalize()
		{
		 
			lock (this)
			{
				try
				{
					// No handler was ever added, so there is no connection point or sink list to
					// clean up.
					if (m_ConnectionPoint == null)
						return;

					int nConnections = m_aEventSinkHelpers.Count;
					for (int index=0; index < nConnections; ++index)
					{
						_ICMCLStreamDiagramEvents_SinkHelper xSinkHelper = 
							(_ICMCLStreamDiagramEvents_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(xSinkHelper.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
		 
				}
				catch {return;}
			}
		}

		/// <summary>
		/// Runs only on the first add, while the caller holds the lock.
		/// </summary>
		private void Init()
		{		 
			System.Runtime.InteropServices.UCOMIConnectionPoint pCP = null;
			System.Guid guid = typeof(_ICMCLStreamDiagramEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event _ICMCLStreamDiagramEvents_MouseActionEventHandler MouseAction
		{
			add
			{	
				lock (this)
				{
					if (m_ConnectionPoint == null) 
						Init();
		
					// Create the sink
					_ICMCLStreamDiagramEvents_SinkHelper xSinkHelper = new _ICMCLStreamDiagramEvents_SinkHelper();
					// Advise writes the sink's cookie before the delegate is attached.
					m_ConnectionPoint.Advise(xSinkHelper, out xSinkHelper.m_dwCookie);
					xSinkHelper.m_MouseActionDelegate = value;
					m_aEventSinkHelpers.Add(xSinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					// Nothing was ever added, so there is nothing to unadvise.
					if (m_aEventSinkHelpers == null)
						return;

					int nConnections = m_aEventSinkHelpers.Count;
					for (int index=0; index < nConnections; ++index)
					{
						_ICMCLStreamDiagramEvents_SinkHelper xSinkHelper = 
							(_ICMCLStreamDiagramEvents_SinkHelper)m_aEventSinkHelpers[index];
						// Only the first sink that carries this handler is unadvised.
						if (xSinkHelper.m_MouseActionDelegate != null && xSinkHelper.m_MouseActionDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(xSinkHelper.m_dwCookie);
							break;
						}
					}
				}
			}
		}

	}
}
