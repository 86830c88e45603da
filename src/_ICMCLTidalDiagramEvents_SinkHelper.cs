/*
 * Receives the tidal diagram's MouseAction COM callback, forwards its arguments to a delegate, and
 * keeps the connection cookie alongside it.
 */
namespace LorveDex.LorroRa
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Sink helper for _ICMCLTidalDiagramEvents.
	/// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public sealed class _ICMCLTidalDiagramEvents_SinkHelper: _ICMCLTidalDiagramEvents 
	{

		public int m_dwCookie = 0;
		public _ICMCLTidalDiagramEvents_MouseActionEventHandler m_MouseActionDelegate = null;

		public _ICMCLTidalDiagramEvents_SinkHelper(){}
		 
		/// <summary>
		/// Does nothing until a delegate has been assigned.
		/// </summary>
		public void MouseAction(int Year, int Month, int Day, double Hours, double TideHeight)
		{
			if (m_MouseActionDelegate != null)
				m_MouseActionDelegate(Year, Month, Day, Hours, TideHeight);
		}
	}
}
