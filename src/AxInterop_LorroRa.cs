/*
 * Hosts a COM ActiveX stream-diagram control in Windows Forms and exposes its COM interface as
 * .NET properties, methods and a MouseAction event. AxHost calls AttachInterfaces to place the
 * control's interface in the ocx field, then CreateSink to connect an event multicaster through a
 * connection point, and DetachSink later disconnects it. Each property and method first checks ocx
 * and throws InvalidActiveXStateException while it is null. It then forwards to a single COM call,
 * converting DateTime, bool and Color values into the numeric forms the control takes. Mouse
 * callbacks from the control reach the multicaster, which packs them into an args object and
 * raises MouseAction on the hosting control.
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
	[ClsidAttribute("{72DD8524-E055-47f9-A76C-0B64E5F7434B}")]
	public class AxZenriTixStreamDiagram: System.Windows.Forms.AxHost
	{
		#region Fields of the AxHost class
		/// <summary>
		/// COM interface of the hosted control. It stays null until AttachInterfaces succeeds, and
		/// every wrapper member below uses that null check to reject calls made before the control
		/// exists.
		/// </summary>
		private ICMCLStreamDiagram ocx = null;
		/// <summary>
		/// Receives the control's event callbacks and forwards them to this instance; it is created
		/// in CreateSink.
		/// </summary>
		private AxZenriTixStreamDiagramEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Links the control's event source to the multicaster. DetachSink ends event delivery
		/// through it.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Passes the control's CLSID to AxHost, which uses it to create the ActiveX instance. It
		/// matches the ClsidAttribute on the class.
		/// </summary>
		public AxZenriTixStreamDiagram():base("72DD8524-E055-47f9-A76C-0B64E5F7434B"){}
		#endregion

		#region Event Management

		/// <summary>
		/// Raised when the control reports a mouse action. The sender is this control, and the args
		/// carry the date, time, speed, direction and flood byte.
		/// </summary>
		public event AxZenriTixStreamDiagramEvent_MouseAction MouseAction;
		#endregion

		#region AxHost abstract method implementations
		/// <summary>
		/// Called by AxHost once the ActiveX object exists. If the cast throws, the exception is
		/// swallowed and ocx stays null, so every later wrapper call throws
		/// InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				this.ocx = (ICMCLStreamDiagram) this.GetOcx();
			}
			catch(Exception){}
		}

		/// <summary>
		/// Reads ocx, so it depends on AttachInterfaces having run first. The multicaster is built
		/// before the cookie because the cookie advises it as the sink for
		/// _ICMCLStreamDiagramEvents. If either step throws, no events are delivered.
		/// </summary>
		protected override void CreateSink()
		{
			try 
			{
				this.eventMulticaster = new AxZenriTixStreamDiagramEventMulticaster(this);
				this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster,  typeof(_ICMCLStreamDiagramEvents));
			}
			catch(Exception){}
		}

		/// <summary>
		/// Stops event delivery. Any exception is ignored, including the one raised when no cookie
		/// was ever created.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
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
			_ICMCLStreamDiagramEvents_MouseActionEvent e)
		{
			// With no subscribers the notification is dropped.
			if (MouseAction != null) MouseAction(sender, e);
		}

		#endregion
			

		// Install Wrapper class and event helper classes
		#region Wrapper class for SELRARAStreamDiagram
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual System.DateTime CurrentDateTime
		{
			// The property is set-only, so the value cannot be read back through this wrapper.
			set
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("CurrentDateTime", AxHost.ActiveXInvokeKind.PropertySet);

				// The time of day is sent as fractional hours. For 14:30:36 the value is 14 +
				// 30/60.0 + 36/3600.0 = 14.51. Milliseconds are dropped, and the .0 divisors keep
				// the arithmetic in floating point.
				ocx.StreamDiagram_InitCurrentDateTime(value.Year, value.Month,
					value.Day, value.Hour + value.Minute/60.0 + 
					value.Second/3600.0);
			}

		}

		/// <summary>
		/// Maps the control's byte flag to bool. Any nonzero byte reads as true, and the setter
		/// writes exactly 1 or 0.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool IsInputTimeGMT
		{
			get
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("IsInputTimeGMT", AxHost.ActiveXInvokeKind.PropertyGet);

				byte bResult;
				ocx.StreamDiagram_GetInputTimeGMTStatus(out bResult);

				return bResult > 0;
			}
			set
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("IsInputTimeGMT", AxHost.ActiveXInvokeKind.PropertySet);

				ocx.StreamDiagram_SetInputTimeGMTStatus((byte)(value == true? 1:0));
			}
		}

		/// <summary>
		/// Uses the same byte-to-bool mapping as IsInputTimeGMT, applied to the output time
		/// setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool IsOutputTimeGMT
		{
			get
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("IsOutputTimeGMT", AxHost.ActiveXInvokeKind.PropertyGet);

				byte bResult;
				ocx.StreamDiagram_GetOutputTimeGMTStatus(out bResult);

				return bResult > 0;
			}
			set
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("IsOutputTimeGMT", AxHost.ActiveXInvokeKind.PropertySet);

				ocx.StreamDiagram_SetOutputTimeGMTStatus((byte)(value == true? 1:0));
			}
		}

		/// <summary>
		/// The integer passes through unchanged in both directions, and no range is checked here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int DrawOffset
		{
			get
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("DrawOffset", AxHost.ActiveXInvokeKind.PropertyGet);

				int nOffset;
				ocx.StreamDiagram_GetDrawOffset(out nOffset);

				return nOffset;
			}
			set
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("DrawOffset", AxHost.ActiveXInvokeKind.PropertySet);

				ocx.StreamDiagram_SetDrawOffset(value);
			}
		}


		/// <summary>
		/// Reads true when the control reports a nonzero representation mode. Setting true sends
		/// mode 1 and false sends mode 0.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool DisplayAbsoluteGraph
		{
			get
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("DisplayAbsoluteGraph", AxHost.ActiveXInvokeKind.PropertyGet);

				byte bResult;
				ocx.StreamDiagram_GetGraphRepresentationMode(out bResult);

				return bResult > 0;
			}
			set
			{
				if (this.ocx == null)
					throw new
                        InvalidActiveXStateException("DisplayAbsoluteGraph", AxHost.ActiveXInvokeKind.PropertySet);

				ocx.StreamDiagram_SetGraphRepresentationMode((byte)(value == true? 1:0));
			}
		}

		/// <summary>
		/// Hands the object to the control unchanged and returns the control's integer result. The
		/// object's type is not checked here.
		/// </summary>
		public virtual int Init(object CYVINORStreamCalculator)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("Init", AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.StreamDiagram_Init(CYVINORStreamCalculator);
		}

		/// <summary>
		/// Forwards the object unchanged and returns the control's result code.
		/// </summary>
		public virtual int SetGeoObject(object StreamGeoObject)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("SetGeoObject", AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.StreamDiagram_SetGeoObject(StreamGeoObject);
		}

		public virtual void Redraw()
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("Redraw", AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.StreamDiagram_RedrawDiagram();
		}

		public virtual void Reset()
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("Reset", AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.StreamDiagram_ResetDiagram();
		}

		#endregion 

		#region Exposed Appearance Interface
		/// <summary>
		/// The array must hold exactly 20 colors, or InvalidActiveXStateException is thrown. A null
		/// array fails on Length with NullReferenceException.
		/// </summary>
		public virtual int put_Palette(Color[] clrPalette)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("put_Palette", AxHost.ActiveXInvokeKind.MethodInvoke);

			if (clrPalette.Length != 20)
				throw new
                    InvalidActiveXStateException("put_Palette", AxHost.ActiveXInvokeKind.MethodInvoke);

            UserInterface.IAppearanceAX ocxIAppearance = (UserInterface.IAppearanceAX)this.ocx;

			if (ocxIAppearance == null)
				throw new
                    InvalidActiveXStateException("put_Palette", AxHost.ActiveXInvokeKind.MethodInvoke);

			uint[] nPalette  = new uint[clrPalette.Length];

			for (int i = 0; i<clrPalette.Length; ++i)
			{
				// Packs each Color in the Windows COLORREF layout 0x00BBGGRR and discards alpha.
				// For example, R=0x12, G=0x34, B=0x56 gives 0x00563412.
				nPalette[i] = ( ((uint)(clrPalette[i]).R)
					| ((((uint)(clrPalette[i]).G)) << 8) | ((((uint)(clrPalette[i]).B)) << 16) );
			}

			return ocxIAppearance.put_Palette(nPalette);
		}

		/// <summary>
		/// Casts the control to its appearance interface, forwards both index values, and returns
		/// the control's result code.
		/// </summary>
		public virtual int SetBackForeColor(UserInterface.ZenriTixPaletteIndexes nBackColorPaletteIndex, 
			UserInterface.ZenriTixPaletteIndexes nForeColorPaletteIndex)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("SetBackForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);

            UserInterface.IAppearanceAX ocxIAppearance = (UserInterface.IAppearanceAX)this.ocx;

			if (ocxIAppearance == null)
				throw new
                    InvalidActiveXStateException("SetBackForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocxIAppearance.SetBackForeColor(nBackColorPaletteIndex, nForeColorPaletteIndex);
		}

		/// <summary>
		/// Each System.Drawing.Font is converted to an OLE font through AxHost.GetIFontFromFont,
		/// and then all three go to the control in one call.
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
		/// The minimum width and height come back through the out parameters, and the return value
		/// is the control's result code.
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
		/// Uses IAppearanceAX3 rather than IAppearanceAX. objValue is passed by reference, so the
		/// control may replace it.
		/// </summary>
		public virtual int put_Setting(LorveDex.UserInterface.AppearanceID eAppearanceID, ref object objValue)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("put_Setting", AxHost.ActiveXInvokeKind.MethodInvoke);

            UserInterface.IAppearanceAX3 ocxIAppearance3 = (UserInterface.IAppearanceAX3)this.ocx;

			if (ocxIAppearance3 == null)
				throw new
                    InvalidActiveXStateException("put_Setting", AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocxIAppearance3.put_Setting(eAppearanceID, ref objValue);
		}
		/// <summary>
		/// Fills objValue with one appearance setting and returns the control's result code.
		/// </summary>
		public virtual int get_Setting(UserInterface.AppearanceID eAppearanceID, out object objValue)
		{
			if (this.ocx == null)
				throw new
                    InvalidActiveXStateException("get_Setting", AxHost.ActiveXInvokeKind.MethodInvoke);

            UserInterface.IAppearanceAX3 ocxIAppearance3 = (UserInterface.IAppearanceAX3)this.ocx;

			if (ocxIAppearance3 == null)
				throw new
                    InvalidActiveXStateException("get_Setting", AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocxIAppearance3.get_Setting(eAppearanceID, out objValue);
		}
		#endregion
    }

	#region _ICMCLStreamDiagramEvents-specific Event Args class
	/// <summary>
	/// Event args for MouseAction. The control's fractional hours are split into whole Hours and
	/// Minutes.
	/// </summary>
	public class _ICMCLStreamDiagramEvents_MouseActionEvent
	{
		public int Year;
		public int Month;
		public int Day;
		public int Hours;
		public int Minutes;
		public double Speed; 
		public double Direction; 
		/// <summary>
		/// Holds the raw byte from the control, not converted to bool as the GMT properties are.
		/// </summary>
		public byte IsFlood;

		/// <summary>
		/// Constructor
		/// </summary>
		public _ICMCLStreamDiagramEvents_MouseActionEvent(int Year, int Month, int Day,
			double Hours, double Speed, double Direction, byte IsFlood)
		{
			this.Year = Year;
			this.Month = Month;
			this.Day = Day;
			this.Hours = (int) Hours;
			// Minutes are truncated, not rounded. For example, 9.75 hours gives Hours 9 and
			// Minutes 45, while 9.999 gives Minutes 59. Seconds are lost. The 1e-9 keeps a floating-point
			// error from dropping a minute, so 6.1 hours gives Minutes 6, not 5.
			this.Minutes = (int)((Hours - this.Hours)*60.0 + 1e-9);
			this.Speed = Speed; 
			this.Direction = Direction; 
			this.IsFlood = IsFlood;
		}

	}
	#endregion	

    #region _ICMCLStreamDiagramEvents event helper class
	/// <summary>
	/// Forwards _ICMCLStreamDiagramEvents calls to the hosting control.
	/// </summary>
	public class AxZenriTixStreamDiagramEventMulticaster: _ICMCLStreamDiagramEvents
	{
		/// <summary>
		/// The control whose MouseAction event each callback raises.
		/// </summary>
		private AxZenriTixStreamDiagram parent;

		public AxZenriTixStreamDiagramEventMulticaster(AxZenriTixStreamDiagram parent)
		{
			this.parent = parent;
		}
		/// <summary>
		/// Called through the connection point for each mouse action. It builds the args and passes
		/// the hosting control as sender.
		/// </summary>
		public virtual  void MouseAction(int Year, int Month, int Day, double Hours, double Speed, double Direction, byte IsFlood)
		{
			_ICMCLStreamDiagramEvents_MouseActionEvent e =
			new _ICMCLStreamDiagramEvents_MouseActionEvent(Year, Month, Day, Hours, Speed, Direction, IsFlood);

			parent.RaiseOnMouseAction(parent, e);

		}
	}
	#endregion
}
