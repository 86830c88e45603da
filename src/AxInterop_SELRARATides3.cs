/*
 * Wraps a COM ActiveX tidal-diagram control as a Windows Forms control in the same pattern as the
 * stream diagram wrapper. AxHost's lifecycle overrides obtain the control's interface into ocx and
 * connect a multicaster that turns the control's mouse callbacks into the MouseAction event. Each
 * public member rejects calls while ocx is null, then forwards to one COM call and converts
 * DateTime, bool and Color values on the way in. Appearance members cast the same control object
 * to the IAppearanceAX or IAppearanceAX3 interfaces.
 */
namespace LorveDex.LorroRa
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	using Microsoft.Win32;

	/// <summary>
	/// AxInterop.LorroRa Wrapper class
	/// </summary>
	[DefaultEvent("MouseAction")]
	[DesignTimeVisible(true)]
	[ClsidAttribute("{339664C2-9C52-4026-8E19-64D1E9C7DF0C}")]
	public class AxZenriTixTidalDiagram: System.Windows.Forms.AxHost
	{
		#region Fields of the AxHost class
		/// <summary>
		/// Stays null until AttachInterfaces succeeds, and every public member below throws
		/// InvalidActiveXStateException while it is.
		/// </summary>
		private ICMCLTidalDiagram ocx = null;
		/// <summary>
		/// Created in CreateSink; it forwards the control's callbacks to RaiseOnMouseAction.
		/// </summary>
		private AxZenriTixTidalDiagramEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Holds the event connection that DetachSink closes.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie = null;
		#endregion

		#region Event Management
		/// <summary>
		/// Carries the date, time and tide height that the control reports at the mouse position;
		/// the sender is this control.
		/// </summary>
		public event AxZenriTixTidalDiagramEvent_MouseAction MouseAction;
		#endregion

		#region Constructor
		/// <summary>
		/// The CLSID given to AxHost matches the ClsidAttribute on the class and selects which
		/// ActiveX object is created.
		/// </summary>
		public AxZenriTixTidalDiagram():base("339664C2-9C52-4026-8E19-64D1E9C7DF0C"){}
		#endregion

		#region AxHost abstract method implementations
		protected override void AttachInterfaces()
		{
			try 
			{
				// Any failure in this cast is caught, which leaves ocx null.
				this.ocx = (ICMCLTidalDiagram) this.GetOcx();
			}
			catch(Exception){}
		}

		protected override void CreateSink()
		{
			try 
			{
				// The multicaster must exist before the cookie is built, because the cookie
				// registers it as the _ICMCLTidalDiagramEvents sink. Both steps depend on ocx from
				// AttachInterfaces.
				this.eventMulticaster = new AxZenriTixTidalDiagramEventMulticaster(this);
				this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster,  typeof(_ICMCLTidalDiagramEvents));
			}
			catch(Exception){}
		}

		protected override void DetachSink()
		{
			try
			{
				// Exceptions are ignored here, so a missing cookie or a failed disconnect goes
				// unnoticed.
				this.cookie.Disconnect();
			}
			catch(Exception){}
		}

		/// <summary>
		/// Call this method to raise the OnMouseAction event
		/// calling this method from outside is discouraged, hence the scope 
		/// of this method is internal
		/// </summary>
		/// <param name="sender">Object that raised the event</param>
		/// <param name="e">The Event object having the args for the event</param>
		internal void RaiseOnMouseAction(object sender, 
			_ICMCLTidalDiagramEvents_MouseActionEvent e)
		{
			// Nothing is raised when no handler is attached.
			if (MouseAction != null) MouseAction(sender, e);
		}


		#endregion
			

		// Install Wrapper class and event helper classes
		#region Wrapper class for SELRARATidalDiagram
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual System.DateTime CurrentDateTime
		{
			// Write-only; the control receives the date and a fractional hour, so 08:15:00 arrives
			// as 8.25.
			set
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("CurrentDateTime", AxHost.ActiveXInvokeKind.PropertySet);

				// Seconds are folded in as /3600.0; milliseconds are lost.
				ocx.TidalDiagram_InitCurrentDateTime(value.Year, value.Month,
					value.Day, value.Hour + value.Minute/60.0 + 
					value.Second/3600.0);
			}

		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool IsInputTimeGMT
		{
			// The control's byte becomes true for any nonzero value.
			get
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("IsInputTimeGMT", AxHost.ActiveXInvokeKind.PropertyGet);

				byte bResult;
				ocx.TidalDiagram_GetInputTimeGMTStatus(out bResult);

				return bResult > 0;
			}
			set
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("IsInputTimeGMT", AxHost.ActiveXInvokeKind.PropertySet);

				// Writes 1 for true and 0 for false.
				ocx.TidalDiagram_SetInputTimeGMTStatus((byte)(value == true? 1:0));
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool IsOutputTimeGMT
		{
			// Same mapping as IsInputTimeGMT, applied to the output time flag.
			get
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("IsOutputTimeGMT", AxHost.ActiveXInvokeKind.PropertyGet);

				byte bResult;
				ocx.TidalDiagram_GetOutputTimeGMTStatus(out bResult);

				return bResult > 0;
			}
			set
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("IsOutputTimeGMT", AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TidalDiagram_SetOutputTimeGMTStatus((byte)(value == true? 1:0));
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int DrawOffset
		{
			// The offset is read and written as a plain int with no conversion or range check.
			get
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("DrawOffset", AxHost.ActiveXInvokeKind.PropertyGet);

				int nOffset;
				ocx.TidalDiagram_GetDrawOffset(out nOffset);

				return nOffset;
			}
			set
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("DrawOffset", AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TidalDiagram_SetDrawOffset(value);
			}
		}


		/// <summary>
		/// The object reaches the control uncast, and the control's return code is passed back.
		/// </summary>
		public virtual int Init(object SELRARATidalHLW)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("Init", AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.TidalDiagram_Init(SELRARATidalHLW);
		}

		/// <summary>
		/// Forwards the object and returns the control's result unchanged.
		/// </summary>
		public virtual int SetGeoObject(object TideGeoObject)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("SetGeoObject", AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.TidalDiagram_SetGeoObject(TideGeoObject);
		}

		public virtual void Redraw()
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("Redraw", AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.TidalDiagram_RedrawDiagram();
		}

		public virtual void Reset()
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("Reset", AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.TidalDiagram_ResetDiagram();
		}

		#endregion 

		#region Exposed Appearance Interface
		/// <summary>
		/// Exactly 20 entries are required, and any other count throws
		/// InvalidActiveXStateException.
		/// </summary>
		public virtual int put_Palette(Color[] clrPalette)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("put_Palette", AxHost.ActiveXInvokeKind.MethodInvoke);

			if (clrPalette.Length != 20)
				throw new
                    InvalidActiveXStateException("put_Palette", AxHost.ActiveXInvokeKind.MethodInvoke);

            UserInterface.IAppearanceAX ocxIAppearance = (UserInterface.IAppearanceAX) this.ocx;

			if (ocxIAppearance == null)
				throw new
                    InvalidActiveXStateException("put_Palette", AxHost.ActiveXInvokeKind.MethodInvoke);

			uint[] nPalette  = new uint[clrPalette.Length];

			for (int i = 0; i<clrPalette.Length; ++i)
			{
				// Stores red in the low byte, green in the next byte and blue in the third, as a
				// Windows COLORREF does; alpha is dropped. Pure blue (0,0,255) becomes 0x00FF0000.
				nPalette[i] = ( ((uint)(clrPalette[i]).R) 
					| ((((uint)(clrPalette[i]).G)) << 8) | ((((uint)(clrPalette[i]).B)) << 16) );
			}

			return ocxIAppearance.put_Palette(nPalette);
		}

		/// <summary>
		/// The two index values are passed to the control's appearance interface unchanged.
		/// </summary>
		public virtual int SetBackForeColor(UserInterface.ZenriTixPaletteIndexes nBackColorPaletteIndex, 
			UserInterface.ZenriTixPaletteIndexes nForeColorPaletteIndex)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("SetBackForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);


            UserInterface.IAppearanceAX ocxIAppearance = (UserInterface.IAppearanceAX) this.ocx;

			if (ocxIAppearance == null)
				throw new
                    InvalidActiveXStateException("SetBackForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocxIAppearance.SetBackForeColor(nBackColorPaletteIndex, nForeColorPaletteIndex);
		}

		/// <summary>
		/// AxHost.GetIFontFromFont turns each .NET Font into an OLE font object that the COM
		/// interface accepts.
		/// </summary>
		public virtual int put_Font(Font FontLarge, Font FontMedium, Font FontSmall)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("put_Font", AxHost.ActiveXInvokeKind.MethodInvoke);

			stdole.IFontDisp FontDispLarge, FontDispMedium, FontDispSmall;
            LorveDex.UserInterface.IAppearanceAX ocxIAppearance = (UserInterface.IAppearanceAX) this.ocx;

			if (ocxIAppearance == null)
				throw new
                    InvalidActiveXStateException("put_Font", AxHost.ActiveXInvokeKind.MethodInvoke);

			FontDispLarge = (stdole.IFontDisp) AxHost.GetIFontFromFont(FontLarge);
			FontDispMedium = (stdole.IFontDisp) AxHost.GetIFontFromFont(FontMedium);
			FontDispSmall = (stdole.IFontDisp) AxHost.GetIFontFromFont(FontSmall);

			return ocxIAppearance.put_Font(FontDispLarge, FontDispMedium, FontDispSmall);
		}

		/// <summary>
		/// The control writes its minimum width and height to the out parameters.
		/// </summary>
		public virtual int MinimumSize(out int nSizeX,  out int nSizeY)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("MinimumSize", AxHost.ActiveXInvokeKind.MethodInvoke);

			UserInterface.IAppearanceAX ocxIAppearance = (UserInterface.IAppearanceAX) this.ocx;

			if (ocxIAppearance == null)
				throw new
                    InvalidActiveXStateException("MinimumSize", AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocxIAppearance.MinimumSize(out nSizeX, out nSizeY);
		}

		#endregion

		#region Exposed Appearance3 Interface
		/// <summary>
		/// Uses the newer IAppearanceAX3 interface. The value is passed by reference, so the
		/// control may change it.
		/// </summary>
		public virtual int put_Setting(LorveDex.UserInterface.AppearanceID eAppearanceID, ref System.Object objValue)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("put_Setting", AxHost.ActiveXInvokeKind.MethodInvoke);

			UserInterface.IAppearanceAX3 ocxIAppearance3 = (UserInterface.IAppearanceAX3) this.ocx;

			if (ocxIAppearance3 == null)
				throw new
                    InvalidActiveXStateException("put_Setting", AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocxIAppearance3.put_Setting(eAppearanceID, ref objValue);
		}
		/// <summary>
		/// The requested setting is returned through objValue along with the control's result code.
		/// </summary>
		public virtual int get_Setting(LorveDex.UserInterface.AppearanceID eAppearanceID, out System.Object objValue)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("get_Setting", AxHost.ActiveXInvokeKind.MethodInvoke);

			UserInterface.IAppearanceAX3 ocxIAppearance3 = (UserInterface.IAppearanceAX3) this.ocx;

			if (ocxIAppearance3 == null)
				throw new
                    InvalidActiveXStateException("get_Setting", AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocxIAppearance3.get_Setting(eAppearanceID, out objValue);
		}
		#endregion
	}

	#region _ICMCLTidalDiagramEvents-specific Event Args class
	/// <summary>
	/// Event args built from the tidal control's MouseAction callback. The control's fractional
	/// hour is split into whole Hours and Minutes.
	/// </summary>
	public class _ICMCLTidalDiagramEvents_MouseActionEvent
	{
		public int Year;
		public int Month;
		public int Day;
		public int Hours;
		public int Minutes;
		/// <summary>
		/// Passed through from the control without conversion.
		/// </summary>
		public double TideHeight;

		public _ICMCLTidalDiagramEvents_MouseActionEvent
			(int Year, int Month, int Day, double Hours, double TideHeight)
		{
			this.Year = Year;
			this.Month = Month;
			this.Day = Day;
			this.Hours = (int) Hours;
			// Minutes are truncated. For example, 13.5 hours gives Hours 13 and Minutes 30. The 1e-9
			// keeps a floating-point error from dropping a minute, so 6.1 hours gives Minutes 6, not 5.
			this.Minutes = (int)((Hours - this.Hours)*60.0 + 1e-9);
			this.TideHeight = TideHeight;
		}

	}
	#endregion	

	/// <summary>
	/// Forwards _ICMCLTidalDiagramEvents calls to the hosting control.
	/// </summary>
	public class AxZenriTixTidalDiagramEventMulticaster: _ICMCLTidalDiagramEvents
	{
		/// <summary>
		/// Receives each event this multicaster builds.
		/// </summary>
		private AxZenriTixTidalDiagram parent;

		public AxZenriTixTidalDiagramEventMulticaster(AxZenriTixTidalDiagram parent)
		{
			this.parent = parent;
		}
		/// <summary>
		/// Invoked by the control through the connection point. It packs the arguments and raises
		/// MouseAction with the control as sender.
		/// </summary>
		public virtual  void MouseAction(int Year, int Month, int Day, double Hours, double TideHeight)
		{
			_ICMCLTidalDiagramEvents_MouseActionEvent e =
				new _ICMCLTidalDiagramEvents_MouseActionEvent(Year, Month, Day, Hours, TideHeight);

			parent.RaiseOnMouseAction(parent, e);
		}
	}
}
