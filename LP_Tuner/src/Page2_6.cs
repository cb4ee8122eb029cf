/*
 * A WinForms page that trends setpoint, process value and controller output for the current loop
 * next to the controller faceplate and, when built for implementation, a tuning plate.
 * LinkWithCoordinator must run first to supply the config, static data and comm coordinator. The
 * first time the page becomes visible, Reset rebuilds the trend axes and faceplate from the
 * current comm. A 200 ms timer redraws the trend and updates OkToGoToNextStep from the live point
 * counts. Ribbon commands zoom, track values under the cursor, export a zoomed range to a text
 * file, rescale CO, and open a separate statistics session on the trended data, while a second
 * timer slides the faceplate in and out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Ribbon;
using CalroDor_Logging;

using JalsaLia;
using static JalsaLia.ControllerSpecification.pid;
using LP_Tuner.Forms;
using LP_Tuner.Forms.Panels;
using TunerCommBase;
using TunerCommBase.Coordination;

namespace LP_Tuner
{
	/// <summary>
	/// P-ID Closed Loop Tuner
	/// </summary>
	public class Page2_6 : UserControl, ItunerPanel, IXMLSaveRestore 
	{
		#region Member Variables
		/// <summary>
		/// Set by LinkWithCoordinator; they stay null until then, which is why the refresh tick
		/// checks CommCoord first.
		/// </summary>
		private StaticData Static;
		private ConfigData Config;
		private CommCoordinator CommCoord;
		private MFGInfo mfg;

		/// <summary>
		/// Set on first display to the live data's Mode plus one.
		/// </summary>
		private int myMode;

		/// <summary>
		/// Backing delegate for NextOk_Changed, invoked by the OkToGoToNextStep setter whenever the
		/// value flips.
		/// </summary>
		private EventHandler _nextOk_Changed;

		/// <summary>
		/// Is this an implementation panel or is it a np-implementation
		/// </summary>
		private bool showImplement = false;

		/// <summary>
		/// true if we can move on to the next step
		/// </summary>
		private bool nextOk = false;

		/// <summary>
		/// is this the first time entering the page
		/// </summary>
		private bool firstTime = true;

		/// <summary>
		/// Keeps rtOPC alive after the designer ribbon is cleared and disposed in the constructor,
		/// so the host can show the tab through RibbonTab.
		/// </summary>
		private C1.Win.C1Ribbon.RibbonTab myRTab;

		/// <summary>
		/// Both plates come from the current comm in Reset; FacePlate is added to gb_Faceplate
		/// again on later visits because Reset is skipped then.
		/// </summary>
		private FacePlateBase FacePlate;
		private TuningPlateBase TunePlate;

		#endregion

		#region constructor
		/// <summary>
		/// constructor
		/// </summary>
		public Page2_6()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The trend redraws on the page's refresh timer and lets the user zoom along the time
			// axis only.
			trend1.LinkToUpdateTimer(tmrOPCTrendRefresh);
			trend1.PeUserInterface.Allow.Zooming =Gigasoft.ProEssentials.Enums.AllowZooming.Horizontal;

			trend1.PeString.MainTitle = "";
			trend1.PeString.SubTitle = "";
			trend1.PeString.XAxisLabel = "Time";
			// A 2 by 2 table that updateTable fills with PV, SP, CO and the time under the cursor
			// while tracking is on.
			trend1.PeAnnotation.Table.Rows = 2;
			trend1.PeAnnotation.Table.Columns = 2;
			trend1.PeAnnotation.Table.Location = Gigasoft.ProEssentials.Enums.SGraphTALocation.TopInside;
			trend1.PeAnnotation.Table.Border = Gigasoft.ProEssentials.Enums.TABorder.Square;
			// Zooming in either exports the selected range or enables Undo Zoom; zooming out
			// disables it again.
			trend1.PeZoomIn += new Gigasoft.ProEssentials.Pesgo.ZoomInEventHandler(trend1_PeZoomIn);
			trend1.PeZoomOut += new Gigasoft.ProEssentials.Pesgo.ZoomOutEventHandler(trend1_PeZoomOut);
		
			this.DoubleBuffered = true;

			// The four history items share one handler, which tells them apart by sender.
			mnuHist1.Click += mnuHistItem_Click;
			mnuHist2.Click += mnuHistItem_Click;
			mnuHist3.Click += mnuHistItem_Click;
			mnuHist4.Click += mnuHistItem_Click;

			// Each Elapsed is a single step; facePlateSwoop_Elapsed restarts the timer while the
			// slide is midway, so one slide is a chain of 25 ms one-shots.
			facePlateSwoop.AutoReset = false;
			facePlateSwoop.Elapsed += new System.Timers.ElapsedEventHandler(facePlateSwoop_Elapsed);

			// Starts on the first history item, so the time window defaults to that item's Tag of
			// 5 in the trend's minute units.
			mnuHistItem_Click(mnuHist1, new EventArgs()); 

			//to render this page work with REMOVE DOCK
			myRTab = rtOPC;
			// The tab was captured above, so clearing and disposing the ribbon leaves the tab for
			// the host to show.
			c1Ribbon1.Tabs.Clear();
			c1Ribbon1.Dispose();
		}

		private void trend1_PeZoomOut(object sender, EventArgs e)
		{
			rBtn_UndoZoom.Enabled = false;
		}

		/// <summary>
		/// Applies a history choice: the standard items carry their window length in Tag, and the
		/// custom item opens a dialog that works on trend1 directly.
		/// </summary>
		private void mnuHistItem_Click(object sender, EventArgs e)
		{
			RibbonButton mnuItem = (RibbonButton)sender;

			// The custom item's Tag is not used; the dialog sets the window itself, and only the
			// label changes when the dialog is not cancelled.
			if (mnuItem == mnuHist4)
			{
				// Show Custom Dialog

				CustomOPCTrendHistory frm = new CustomOPCTrendHistory(this.trend1);
				frm.ShowDialog();

				if (!frm.Cancelled)
				{
					mnuHist.Text = "X-Axis: Custom";
				}
			}
			else
			{
				// Tag holds minutes as text, e.g. "15" gives TimeWindow 15.0 and the label
				// "X-Axis: 15 Minutes".
				mnuHist.Text = "X-Axis: " + mnuItem.Text;
				trend1.TimeWindow = Convert.ToDouble(mnuItem.Tag);
			}

			// The redraw runs on every path, including a cancelled custom dialog.
			trend1.Draw();
			trend1.Refresh();
		}
		#endregion

		#region ItunerPanel Members
		/// <summary>
		/// set/get visibility 
		/// </summary>
		public bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				// Work is done only on the hidden-to-visible transition; hiding just stops the
				// timer.
				if (!base.Visible && value)
				{
					// Transition becoming visible. Retrieve what the user may 
					// have changed
					if(firstTime)
					{
						// On first entry Reset builds the axes and faceplate, so the coordinator
						// and its CurrentComm must already be linked.
						Reset();
						myMode = CommCoord.CurrentComm.LiveData.Mode + 1;
						
						// Called directly so the layout matches the current slide position before
						// the page shows.
						Page6_Implement_Resize(null, null);
						firstTime = false;
					}
					else
					{
						// On later entries display settings may have changed elsewhere, so they
						// are reapplied and the faceplate is put back.
						ImplementSettings();

						Page6_Implement_Resize(null, null);

						gb_Faceplate.SuspendLayout();
						gb_Faceplate.Controls.Add(FacePlate);
						gb_Faceplate.ResumeLayout();
					}
					// The scaling button is enabled only when the current comm reports scalings.
					Scalable = CommCoord.CurrentComm.hasScalings;
				}
				// The refresh timer follows visibility in both directions, so the trend stops
				// polling while hidden.
				tmrOPCTrendRefresh.Enabled = value;
				base.Visible = value;


			}
		}

		/// <summary>
		/// size of the panel
		/// </summary>
		public Size frmSize
		{
			get { return this.Size; }
			set { this.Size = value; }
		}

		/// <summary>
		/// fires when the ability to move on to the next step changes
		/// </summary>
		public event EventHandler NextOk_Changed
		{
			add { _nextOk_Changed += value; }
			remove { _nextOk_Changed -= value; }
		}

		/// <summary>
		/// connect with transaction hub
		/// </summary>
		/// <param name="Static">Static data</param>
		/// <param name="Config">configuration data</param>
		/// <param name="Comm">communications with PID</param>
		/// <param name="MFG">mfg data</param>
		/// <param name="Flags">true to show the implementation controls</param>
		public void LinkWithCoordinator(StaticData Static,
			ConfigData Config,
			CommCoordinator Comm,
			MFGInfo MFG,
			object Flags)
		{
			this.Static = Static;
			this.Config = Config;
			CommCoord = Comm;

			this.mfg = MFG;
			// The trend's update period multiplier comes from the config here and is reapplied in
			// ImplementSettings.
			this.trend1.UpdatePeriodMultiplier = Config.OPCTrendUpdateMultiplier;


			// Flags must be a boxed bool; any other object makes this cast throw.
			showImplement = (bool)Flags;

			gb_TuningValues.Visible = showImplement;

			rtOPC.Text = showImplement ? "Implement Tunings" : "Collect Loop Data";

		}
		/// <summary>
		/// true if we can move on to the next step
		/// </summary>
		public bool OkToGoToNextStep
		{
			get { return nextOk; }
			private set
			{
				// Raises the event only on a change, since the refresh tick assigns this every 200
				// ms.
				if (value != nextOk)
				{
					nextOk = value;
					// fire event
					_nextOk_Changed(this, new EventArgs());
				}
			}
		}
		/// <summary>
		/// is this the first time entering the page
		/// </summary>
		public bool FirstTimeInStep
		{
			get { return firstTime; }
			set { firstTime = value; }
		}
		/// <summary>
		/// ribbon tab belonging to this page
		/// </summary>
		public RibbonTab RibbonTab
		{
			get { return myRTab; }
		}
		/// <summary>
		/// resets all controls on the form to expected values. Should only be called by the hub object when a new type
		/// of controller is selected by the user - or when a controller goes off-scan (comm error) and comes back online.
		/// </summary>
		public void Reset()
		{
			int i;

			IComm myComm = CommCoord.CurrentComm;

			// re-init the trend so it can re-pull up its IICommTrendSpec[]
			for (i = trend1.YAxes.Count - 1; i >= 0; i--) trend1.YAxes.Remove(i);

			// Axis 0 holds SP first and PV second, an order ImplementSettings relies on; the
			// second argument is a thousandth of the PV span, e.g. 0 to 200 gives 0.2.
			trend1.YAxes.Add(myComm.LiveData.SP, (myComm.LiveData.PVMax - myComm.LiveData.PVMin) / 1000);
			trend1.YAxes[0].Tags.Add(myComm.LiveData.PV);
			// Axis 1 holds only CO, with a thousandth of the CO span, e.g. 0 to 100 gives 0.1.
			trend1.YAxes.Add(myComm.LiveData.CO, (myComm.LiveData.COMax - myComm.LiveData.COMin) / 1000);

			// Overwrite the units with the user/tds definitions
			if (myComm.LiveData.PropertyInfo != null)
				trend1.YAxes[0].Label = mfg.PVShortName + " / " + mfg.SPShortName + " [" + myComm.LiveData.PropertyInfo.PVUnits + "]";
			else
				trend1.YAxes[0].Label = mfg.PVShortName + " / " + mfg.SPShortName;

			if (myComm.LiveData.PropertyInfo != null)
				trend1.YAxes[1].Label = mfg.COShortName + " [" + myComm.LiveData.PropertyInfo.COUnits + "]";
			else
				trend1.YAxes[1].Label = mfg.COShortName;


			// Use the loop description from the config file when there is one
			if (Config.LoopDescription != "")
			{
				// A config description wins; otherwise the title is the loop ID plus the
				// controller's description in parentheses when it has one, e.g. "FIC101 (Feed)".
				trend1.PeString.MainTitle = Config.LoopDescription;
			}
			else
			{
				// The default label is the original tag ID - not 
				// the loop description from the PID
				LoopPropertyInfo lpi = myComm.LiveData.PropertyInfo;
				trend1.PeString.MainTitle = Config.LoopID + ((lpi == null || lpi.LoopDescription == "") ? "" : " (" + lpi.LoopDescription + ")");
			}


			// add new faceplate to form. Can't overwrite the visible one - so remove it first, then add the new one
			gb_Faceplate.Controls.Clear();
			// The controls are cleared first because the new faceplate cannot replace the one on
			// screen in place.
			FacePlate = myComm.FacePlate;
			FacePlate.Location = new Point(0, 0);
			FacePlate.Dock = DockStyle.Fill;
			// Page6_Implement_Resize later sets this panel's position again.
			pnl_Faceplate.Top = gb_Faceplate.Top - pnl_Faceplate.Top;
			// Only on the first entry in collection mode are tunings pulled from live data, the
			// controller selected by lookup name and the faceplate linked.
			if(firstTime && !showImplement)
			{
				Static.UpdateTuningsFromLive();
				Static.myPID.SetCurrentController(Static.pidLookupName);
				FacePlate.LinkWithCoordinators(Config, Static, mfg);
			}

	
			gb_Faceplate.Controls.Add(FacePlate);

			// In implementation mode the comm's tuning plate replaces whatever panel1 held.
			if (showImplement)
			{
				panel1.Controls.Clear();
				TunePlate = myComm.TuningPlate;
				TunePlate.LinkWithCoordinators(Config, Static);
				TunePlate.Location = new System.Drawing.Point(1, 1);
				TunePlate.Visible = true;
				panel1.Controls.Add(TunePlate);
			}

			// Must follow the axis rebuild above, because ImplementSettings indexes both axes and
			// their tags.
			ImplementSettings();

			tmrOPCTrendRefresh.Enabled = true;
		}

		/// <summary>
		/// restores things
		/// </summary>
		public void Restore()
		{
			// The timer stops first so a tick does not draw while the axes are being removed.
			tmrOPCTrendRefresh.Enabled = false;

			for (int i = trend1.YAxes.Count - 1; i >= 0; i--) trend1.YAxes.Remove(i);

			trend1.Draw();

			// firstTime makes the next display run Reset again; nextOk is written to the field so
			// no change event fires.
			firstTime = true;
			nextOk = false;

			if (CommCoord.CurrentComm != null)
				CommCoord.CurrentComm.Disconnect();
		}
		#endregion

		#region IXMLSaveRestore Members
		/// <summary>
		/// ignore this for now, later we might save zooms and so forth
		/// </summary>
		/// <param name="ToThisNode"></param>
		public void AddSaveData(XmlNode ToThisNode)
		{
		}

		/// <summary>
		/// we are not doing anything in the hub or "command line start", but we will trigger a reset perhaps?
		/// </summary>
		public void CommandLineStart()
		{
		}
		/// <summary>
		/// Get the restoration started
		/// </summary>
		/// <param name="fromThisNode">To restore from</param>
		public void RestoreFromXml(XmlNode fromThisNode)
		{
			// maintain restore process
			Restore();
		}
		/// <summary>
		/// name of the node this page restores from
		/// </summary>
		public string MyRestoreNodeName
		{
			// Also used as the root element name of the session built in LaunchTunerAtStats.
			get { return "LivePanel"; }
		}
		#endregion

		#region Timer Events

		private void tmrOPCTrendRefresh_Tick(object sender, EventArgs e)
		{
			// Ticks that arrive before LinkWithCoordinator are ignored.
			if (CommCoord == null)
				return;

			IComm myComm = CommCoord.CurrentComm;

			// Both CO and PV need at least 10 points, e.g. 10 CO points and 9 PV points gives
			// false.
			OkToGoToNextStep = (myComm.LiveData.CO.nPoints > 9) && (myComm.LiveData.PV.nPoints > 9);

			if (this.Visible)
			{
				// Tracking refreshes each tick so the table follows new data even when the mouse
				// is still.
				if (tglTrack.Pressed)
					TrackThatMouse();
				trend1.Draw();
				trend1.Refresh();
			}
		}

		#endregion
		#region Chart Event Handlers

		private void trend1_MouseMove(object sender, MouseEventArgs e)
		{
			TrackThatMouse();
		}

		/// <summary>
		/// Turns the last mouse position into a time on the plot and shows the tag values at that
		/// time in the table.
		/// </summary>
		private void TrackThatMouse()
		{
			if (!tglTrack.Pressed)
				return;
			Point p = trend1.PeUserInterface.Cursor.LastMouseMove;
			Rectangle r = trend1.PeFunction.GetRectGraph();

			int verticalEdge1 = r.Left, verticalEdge2 = r.Right;	// get graph left/right y-edges
			// Only positions inside the plot's horizontal extent count, from Left inclusive to
			// Right exclusive.
			if (p.X >= verticalEdge1 && p.X < verticalEdge2)
			{
				// The y pixel is fixed at 100 because only x is used; the converted x is an OLE
				// Automation date.
				int pos = p.X;		// keep x but convert y to axis0 coordinates
				int axis = 100;
				int axisNum = 0;
				double x=0, y=0;
				trend1.PeFunction.ConvPixelToGraph(ref axisNum, ref pos, ref axis, ref x, ref y, false, false, false);

				updateTable(DateTime.FromOADate(x));
			}
		}

		/// <summary>
		/// Looks up PV, SP and CO at the given time through each tag's FindValue and redraws the
		/// annotation table.
		/// </summary>
		private void updateTable(DateTime forThisTime)
		{
			IComm myComm = CommCoord.CurrentComm;

			trend1.PeAnnotation.Table.Text[0, 0] = "[" +
				mfg.PVShortName + " = " + myComm.LiveData.PV.FindValue(forThisTime).ToString() +
				"]";
			trend1.PeAnnotation.Table.Text[0, 1] = "[" +
				mfg.SPShortName + " = " + myComm.LiveData.SP.FindValue(forThisTime).ToString() +
				"]";
			trend1.PeAnnotation.Table.Text[1, 0] = "[" +
				mfg.COShortName + " = " + myComm.LiveData.CO.FindValue(forThisTime).ToString() +
				"]";
			// The time shows date, 12-hour clock with milliseconds and an AM/PM marker.
			trend1.PeAnnotation.Table.Text[1, 1] = "[Time = " + forThisTime.ToString("MM/dd/yyyy hh:mm:ss.fff tt") +
					"]";
			trend1.PeFunction.DrawTable(0);
		}

		private void tglTrack_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Turns the crosshair cursor and value table on or off together, then rebuilds the chart
		/// image so the change shows.
		/// </summary>
		private void tglTrack_PressedChanged(object sender, EventArgs e)
		{
			bool trackPressed = tglTrack.Pressed;
			trend1.PeUserInterface.Cursor.MouseCursorControl = trackPressed;
			trend1.PeAnnotation.Table.Show = trackPressed;
			if (trackPressed)
				trend1.PeUserInterface.Cursor.Mode = Gigasoft.ProEssentials.Enums.CursorMode.CrosshairHorzVert;
			else
				trend1.PeUserInterface.Cursor.Mode = Gigasoft.ProEssentials.Enums.CursorMode.None;
			trend1.PeFunction.ReinitializeResetImage();
			trend1.Refresh();
		}
		#endregion

		/// <summary>
		/// Opens the display settings editor on its OPC tab, then applies the result to the chart
		/// and page.
		/// </summary>
		private void ribbonButton3_Click(object sender, EventArgs e)
		{
			Config.EditDisplaySettings(ConfigData.EditDisplayTab.OPC);
			ImplementSettings();
		}
		/// <summary>
		/// Pushes the OPC display settings onto the chart, its colors and grid, and the page's
		/// group boxes.
		/// </summary>
		private void ImplementSettings()
		{
			// Tag index 1 on axis 0 is PV and index 0 is SP, matching the order in which Reset
			// adds them.
			trend1.YAxes[0].Tags.DisplayColors[1] = Config.DisplaySettings.opcPV; 
			trend1.YAxes[0].Tags.DisplayColors[0] = Config.DisplaySettings.opcSP; 
			trend1.YAxes[1].Tags.DisplayColors[0] = Config.DisplaySettings.opcCO; 


			trend1.YAxes[0].Tags.LineTypes[1] = Config.DisplaySettings.opcPVLine;
			trend1.YAxes[0].Tags.LineTypes[0] = Config.DisplaySettings.opcSPLine;
			trend1.YAxes[1].Tags.LineTypes[0] = Config.DisplaySettings.opcCOLine;

			trend1.PeColor.Desk = Config.DisplaySettings.opcBack;
			trend1.PeColor.GraphBackground = Config.DisplaySettings.opcBack;
			trend1.PeColor.GraphForeground = Config.DisplaySettings.opcFore;
			trend1.PeColor.Shadow = Config.DisplaySettings.opcBack;
			trend1.PeColor.Text = Config.DisplaySettings.opcText;

			trend1.PeLegend.Show = Config.DisplaySettings.opcDispLegend;

			trend1.PeGrid.Style = Config.DisplaySettings.opcGridStyle;
			trend1.PeGrid.LineControl = Config.DisplaySettings.opcGrid;
			trend1.UpdatePeriodMultiplier = Config.OPCTrendUpdateMultiplier;

			gb_TrendObject.BackColor = trend1.PeColor.Desk;

			// The page and its group boxes take the chart's background color so the page looks
			// like one surface.
			this.BackColor = Config.DisplaySettings.opcBack;
			gb_TrendObject.BackColor = Config.DisplaySettings.opcBack;
			gb_Faceplate.BackColor = Config.DisplaySettings.opcBack;
			gb_TuningValues.BackColor = Config.DisplaySettings.opcBack;


			trend1.Draw();
			trend1.Refresh();
			
		}

		private void ribbonButton4_Click(object sender, EventArgs e)
		{
			trend1.PeFunction.Dialog.Export();
		}

		private void ribbonButton5_Click(object sender, EventArgs e)
		{
			trend1.PeFunction.Dialog.Print(true, 0, 0);
		}

		private void tmrOPCTuningsRefresh_Tick(object sender, EventArgs e)
		{
		}

		private void rBtn_UndoZoom_Click(object sender, EventArgs e)
		{
			trend1.PeFunction.UndoZoom();
		}

		/// <summary>
		/// Designer-wired handler for the track toggle: cursor control, table and crosshair follow
		/// the toggle state.
		/// </summary>
		private void tglTrack_PressedChanged_1(object sender, EventArgs e)
		{
			bool trackPressed = tglTrack.Pressed;
			trend1.PeUserInterface.Cursor.MouseCursorControl = trackPressed;
			trend1.PeAnnotation.Table.Show = trackPressed;
			if (trackPressed)
				trend1.PeUserInterface.Cursor.Mode = Gigasoft.ProEssentials.Enums.CursorMode.CrosshairHorzVert;
			else
				trend1.PeUserInterface.Cursor.Mode = Gigasoft.ProEssentials.Enums.CursorMode.None;
			trend1.PeFunction.ReinitializeResetImage();
			trend1.Refresh();
		}
	
		/// <summary>
		/// Lays out faceplate, tuning box and trend for the current slide position; it runs on
		/// resize, on each slide step and on entry.
		/// </summary>
		private void Page6_Implement_Resize(object sender, EventArgs e)
		{
			// The slide timer is a System.Timers.Timer whose Elapsed runs off the UI thread, so
			// the call is marshalled with two null arguments for sender and e.
			if (this.InvokeRequired)
			{
				EventHandler c = new EventHandler(Page6_Implement_Resize);
				object[] o = new object[2];
				this.Invoke(c, o);
			}
			else
			{
				// percent runs 0 to 1; with width 285, position 10 gives x 5, position 5 gives
				// -142 and position 0 gives -285, fully off to the left.
				float percent = (float)swoopPos / (float)10;
				int start = (int)(pnl_Faceplate.Width * (percent - 1));
				if (swoopPos == 10)
					start += 5;
				// The tuning box rises with the slide, e.g. client height 553 and box height 138
				// give a top of 415 at 10 and 553 at 0.
				int beginBottom = this.ClientRectangle.Height - (int)(gb_TuningValues.Height * percent);
				pnl_Faceplate.Location = new Point(start, 0);
				pnl_Faceplate.Height = this.ClientRectangle.Height - 5;
				gb_Faceplate.Top = 0;
				gb_Faceplate.Height = this.ClientRectangle.Height - 5;
				gb_TuningValues.Location = new Point(pnl_Faceplate.Left + pnl_Faceplate.Width + 5, beginBottom - 5);
				gb_TuningValues.Height = gb_TuningValues.Height;
				gb_TuningValues.Width = this.ClientRectangle.Width - gb_TuningValues.Left - 5;
				// While the faceplate is not fully in, the trend spans the full width from x 5; at
				// position 10 it sits to the right of the faceplate.
				gb_TrendObject.Location = new Point(swoopPos < 10 ? 5 : pnl_Faceplate.Left + pnl_Faceplate.Width + 5, 0);
				pnl_Faceplate.Refresh();
				gb_TrendObject.Width = swoopPos < 10 ? this.ClientRectangle.Width - 10 : this.ClientSize.Width - gb_Faceplate.Width - 15;
				// Only in implementation mode with the faceplate fully in does the trend stop
				// above the tuning box.
				if (showImplement)
				{
					gb_TrendObject.Height = swoopPos < 10 ? this.ClientRectangle.Height - 5 : beginBottom - 5;
				}
				else
				{
					gb_TrendObject.Height = this.ClientRectangle.Height - 5;
				}
			}
		}

		private void rtBtn_ExportData_PressedChanged(object sender, EventArgs e)
		{
	

		}
		/// <summary>
		/// Returns Spaces spaces, but one space for zero and an empty string for a negative count,
		/// since the loop then never runs.
		/// </summary>
		private string ReturnSpaces(int Spaces)
		{
			string RField = "";
			if (Spaces == 0)
			{ return " "; }
			else
			{
				for (int i = 0; i < Spaces; i++)
				{
					RField = RField + " ";
				}
				return RField;
			}
		}
		/// <summary>
		/// Pressing Export Data switches the trend to rectangle zoom, so the next zoom selects the
		/// range to export.
		/// </summary>
		private void rtBtn_ExportData_Clicked(object sender, EventArgs e)
		{
			if (rtBtn_ExportData.Pressed)
			{
				trend1.Cursor = Cursors.Hand;
				trend1.PeUserInterface.Allow.ZoomStyle = Gigasoft.ProEssentials.Enums.ZoomStyle.Rectangle;
			}
			else
			{
				trend1.PeUserInterface.Allow.ZoomStyle = Gigasoft.ProEssentials.Enums.ZoomStyle.None;
				trend1.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// With export pressed, a zoom is turned into a file export of the selected range instead
		/// of a view change.
		/// </summary>
		private void trend1_PeZoomIn(object sender, EventArgs e)
		{
			IComm myComm = CommCoord.CurrentComm;
			if (rtBtn_ExportData.Pressed)
			{
				int StartIndex = 0;
				int EndIndex = 0;

				// The zoom bounds are OLE Automation dates; CO's FindValue turns them into sample
				// indices, and the same indices are used for PV and SP rows.
				DateTime meZoomMinTime = DateTime.FromOADate(trend1.PeGrid.Zoom.MinX); 
				DateTime meZoomMaxTime = DateTime.FromOADate(trend1.PeGrid.Zoom.MaxX);

				myComm.LiveData.CO.FindValue(meZoomMinTime, out StartIndex);
				myComm.LiveData.CO.FindValue(meZoomMaxTime, out EndIndex);

				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
				saveFileDialog1.Filter = "Data Files (*.txt)|*.txt|All files (*.*)|*.*";

				DialogResult result = saveFileDialog1.ShowDialog();

				if (result == DialogResult.OK)
				{
					// Every path closes the writer, releases the export toggle and undoes the
					// zoom; an exception during writing is swallowed after that cleanup.
					StreamWriter writer = new StreamWriter(saveFileDialog1.FileName);
					try
					{
						int ColWidth = 30;
						string BottomString = "";

						// IMC tuning info adds a model summary, other tuning info types add
						// nothing, and when there is none the live P, I, D and action terms are
						// written.
						if (myComm.LiveData.TuningInfo != null)
						{
							switch(myComm.LiveData.TuningInfo.GetType().Name)
							{
								case "IMCParams":
									IMCParams tmc=(IMCParams)myComm.LiveData.TuningInfo;
									BottomString = (tmc.IntegratingProcess?"Process Type= Integrating Process":"Process Type= Non-Integrating Process");
									BottomString += Environment.NewLine;
									BottomString += tmc.GainInPercentSpan?"Gain Units Type= Percent Span":"Gain Type= Engineering Units";
									BottomString += Environment.NewLine;
									BottomString += "Gain= " + tmc.Gain.ToString("G4") + Environment.NewLine;
									BottomString += "Process Time Constant (sec)= " + tmc.TimeConst.ToString("G4") + Environment.NewLine;
									BottomString += "Deadtime (sec)= " + tmc.DeadTime.ToString("G4") + Environment.NewLine;
									BottomString = BottomString + "Response Time (sec)= " + tmc.RespTC.ToString("G4") + Environment.NewLine + Environment.NewLine;
									break;
								default:
									break;
							}
						}
						else
						{
							float P = myComm.LiveData.PTerm;
							float I = myComm.LiveData.ITerm;
							float D = myComm.LiveData.DTerm;
							float A = myComm.LiveData.ActionTerm;
							BottomString = "Action= ";
							// An action term of 0 is written with the controller's direct name,
							// and any other value with its reverse name.
							if (A.ToString() == "0")
							{
								BottomString = BottomString + Static.myPID.CurrentController.DirectName + Environment.NewLine;
							}
							else
							{
								BottomString = BottomString + Static.myPID.CurrentController.ReverseName + Environment.NewLine;
							}
							BottomString = BottomString + "P-Term= " + P.ToString() + Environment.NewLine;
							BottomString = BottomString + "I-Term= " + I.ToString() + Environment.NewLine;
							BottomString = BottomString + "D-Term= " + D.ToString() + Environment.NewLine + Environment.NewLine;
						}

						float PV_Min = myComm.LiveData.PVMin;
						float PV_Max = myComm.LiveData.PVMax;
						float CO_Min = myComm.LiveData.COMin;
						float CO_Max = myComm.LiveData.COMax;

						// The header lists product and version, loop ID, tag names, the tuning
						// block, PV and CO limits, then padded column headings.
						string TopString = Config.myMFGInfo.ProductName + " v" + Application.ProductVersion + Environment.NewLine + Environment.NewLine;
						TopString = TopString + "Control Block ID= " + Config.LoopID + Environment.NewLine + Environment.NewLine;
						TopString = TopString + Config.myMFGInfo.COLongName + " TagName= " + myComm.LiveData.COTagID + Environment.NewLine;
						TopString = TopString + Config.myMFGInfo.PVLongName + " TagName= " + myComm.LiveData.PVTagID + Environment.NewLine;
						TopString = TopString + Config.myMFGInfo.SPLongName + " TagName= " + myComm.LiveData.SPTagID + Environment.NewLine + Environment.NewLine;
						TopString += BottomString;
						TopString = TopString + "Lower " + Config.myMFGInfo.PVShortName + " Limit= " + PV_Min.ToString() + Environment.NewLine;
						TopString = TopString + "Upper " + Config.myMFGInfo.PVShortName + " Limit= " + PV_Max.ToString() + Environment.NewLine;
						TopString = TopString + "Lower " + Config.myMFGInfo.COShortName + " Limit= " + CO_Min.ToString() + Environment.NewLine;
						TopString = TopString + "Upper " + Config.myMFGInfo.COShortName + " Limit= " + CO_Max.ToString() + Environment.NewLine + Environment.NewLine;

						// "Time" plus 26 spaces makes the first heading 30 characters, the column
						// width.
						TopString = TopString + "Time" + ReturnSpaces(26);
						TopString = TopString + mfg.COLongName + ReturnSpaces(ColWidth - mfg.COLongName.Length);
						TopString = TopString + mfg.PVLongName + ReturnSpaces(ColWidth - mfg.PVLongName.Length);
						TopString = TopString + mfg.SPLongName + ReturnSpaces(ColWidth - mfg.SPLongName.Length) + Environment.NewLine;                    

						writer.Write(TopString);

						// EndIndex is exclusive, so the sample found at the zoom's upper bound is
						// not written.
						for (int i = StartIndex; i < EndIndex; i++)
						{
							// Each field is padded out to ColWidth; a value exactly ColWidth long
							// gets one space and a longer one gets none.
							writer.Write(myComm.LiveData.CO.TimeStamp[i].ToString("yyyy/MM/dd HH:mm:ss.fff") + ReturnSpaces(ColWidth - myComm.LiveData.CO.TimeStamp[i].ToString().Length));
							writer.Write(myComm.LiveData.CO.data[i].ToString() + ReturnSpaces(ColWidth - myComm.LiveData.CO.data[i].ToString().Length));
							writer.Write(myComm.LiveData.PV.data[i].ToString() + ReturnSpaces(ColWidth - myComm.LiveData.PV.data[i].ToString().Length));
							writer.Write(myComm.LiveData.SP.data[i].ToString() + ReturnSpaces(ColWidth - myComm.LiveData.SP.data[i].ToString().Length) + Environment.NewLine);
						}

						writer.Close();
						rtBtn_ExportData.Pressed = false;
						trend1.PeFunction.UndoZoom();
					}
					catch
					{
						writer.Close();
						rtBtn_ExportData.Pressed = false;
						trend1.PeFunction.UndoZoom();
					}
				}
				else
				{
					rtBtn_ExportData.Pressed = false;
					trend1.PeFunction.UndoZoom();
				}
			}
			else
			{
				// An ordinary zoom only enables Undo Zoom.
				rBtn_UndoZoom.Enabled = true;
			}
		}

		private void rBtn_PrintPlot_Click(object sender, EventArgs e)
		{
			trend1.PeFunction.Dialog.Print(true, 0, 0);
		}

		private void rBtn_CopyPlot_Click(object sender, EventArgs e)
		{
		 trend1.PeFunction.Dialog.Export();
		}

		private void ribbonButton3_Click_1(object sender, EventArgs e)
		{
			Config.EditDisplaySettings(ConfigData.EditDisplayTab.OPC);
			ImplementSettings();
		}
		#region "SWOOP" Things
		/// <summary>
		/// direction we are swooping
		/// </summary>
		private int swoopDirection = 1;
		/// <summary>
		/// Position in swooping
		/// </summary>
		private int swoopPos = 10;
		/// <summary>
		/// This is the clean transition
		/// </summary>
		private System.Timers.Timer facePlateSwoop = new System.Timers.Timer(25);
		/// <summary>
		/// Hide the faceplate
		/// </summary>
		private void ribbonToggleButton1_Click(object sender, EventArgs e)
		{
			// Wired to PressedChanged: pressed slides the faceplate in, unpressed slides it out,
			// and the first step runs at once on the UI thread.
			swoopDirection = ribbonToggleButton1.Pressed ? 1 : -1;
			facePlateSwoop_Elapsed(null, null);
		}
		/// <summary>
		/// fires on timer ticks
		/// </summary>
		private void facePlateSwoop_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// The position is clamped to 0 to 10, e.g. from 10 with -1 it becomes 9, the page is
			// laid out and the timer restarts; ten steps take about 250 ms.
			swoopPos += swoopDirection;
			if (swoopPos < 0) swoopPos = 0;
			else if (swoopPos > 10) swoopPos = 10;
			Page6_Implement_Resize(null, null);
			if (swoopPos > 0 && swoopPos < 10)
				facePlateSwoop.Start();
		}
		

		#endregion

		#region ISPAdjustsScaling Members
		/// <summary>
		/// set by subordinate.... 
		/// </summary>
		public bool Scalable
		{
			// Wraps the scaling button's enabled state; the designer also sets that button hidden.
			set { ScalingButton.Enabled = value; }
			get { return ScalingButton.Enabled; }
		}

		private void ScalingButton_Click(object sender, EventArgs e)
		{
			// The dialog gets this page and whether job-specific CO limits are currently in use.
			new ChangeScalings(this, !CommCoord.CurrentComm.LiveData.useHardwareCOLimits).ShowDialog();
		}
		/// <summary>
		/// Hub requests an update on the scaling modes available
		/// </summary>
		/// <param name="request">modes requested</param>
		public void RequestScalingChange(Dictionary<string, bool> request)
		{
			// Only the key "HARDWARE LIMITSCO", matched without regard to case, is acted on; other
			// keys are ignored.
			IComm myComm = CommCoord.CurrentComm;
			float conversionFactor;
			int pts;
			foreach (string mode in request.Keys)
				switch (mode.ToUpper())
				{
					// With hardware limits 4 to 20 and job limits 0 to 100, switching to hardware
					// gives a factor of 16/100 = 0.16 and switching back gives 100/16 = 6.25.
					case "HARDWARE LIMITSCO":
						conversionFactor = 1;
						//don't do anything unless it is actually a change
						if (request[mode] == myComm.LiveData.useHardwareCOLimits)
							continue;
						//when switching to hardware limits, calculate the scaling we need to use to accomplish the task.
						if (request[mode])
							conversionFactor = (myComm.LiveData.hardwareCOMax - myComm.LiveData.hardwareCOMin)/(myComm.LiveData.COMax - myComm.LiveData.COMin);
						// The flag is written before COMin is read as the offset passed to
						// scaleTag.
						myComm.LiveData.useHardwareCOLimits = request[mode];

						pts = myComm.LiveData.CO.nPoints;
						//when switching to job specific limits, multiply by the scaling complement of the hardware conversion factor
						if (!request[mode])
							conversionFactor = (myComm.LiveData.COMax - myComm.LiveData.COMin) / (myComm.LiveData.hardwareCOMax - myComm.LiveData.hardwareCOMin);

						scaleTag(pts, myComm.LiveData.CO, conversionFactor, myComm.LiveData.COMin);
						
						break;
					default:
						break;
				}
		}
		/// <summary>
		/// Scales a list of points that reside within a given tag.
		/// </summary>
		/// <param name="points">Number of points to be scaled</param>
		/// <param name="tag">Tag to be scaled</param>
		/// <param name="multiplyer">Value to scale each point by</param>
		/// <param name="min">Minimum of new range to add to point after multiply</param>
		public void scaleTag(int points, DataTag tag, float multiplyer, float min)
		{
			// An exact factor of 1 changes nothing; otherwise each point becomes value times
			// factor plus min, e.g. 50 times 0.16 plus 4 gives 12.
			if (multiplyer.CompareTo(1) == 0) return;
			for (int i = 0; i < points; i++)
			{
				tag.data[i] = (float)tag.data[i] * multiplyer + min;
			}
			// Invalidate repaints the trend with the rescaled data.
			trend1.Invalidate();
		}
		#endregion
		#region REALTIME Data Viewer form
		/// <summary>
		/// Opens the Y-axis editor on the trend's axes, then labels the button Auto only if every
		/// axis still autoscales; with no axes it reads Auto.
		/// </summary>
		private void rbtn_yAxes_Click(object sender, EventArgs e)
		{
			YAxisAdjust frm = new YAxisAdjust();
			Point r = this.PointToScreen(this.Location);
			frm.Show(trend1.YAxes, r);

			bool all = true;
			for (int i = 0; i < trend1.YAxes.Count && all; i++)
			{
				all = trend1.YAxes[i].AutoScale;
			}
			this.rbtn_yAxes.Text = "Y-Axis: " + (all ? "Auto" : "Custom");
		}
		#endregion
		#region Testing Data Analysis
		/// <summary>
		/// Sends the zoomed range, or the whole trend when not zoomed, to a new statistics session,
		/// after checking the Stats permission.
		/// </summary>
		private void btn_AnalyzeData_Click(object sender, EventArgs e)
		{
            int StartIndex = 0;
            int EndIndex = 0;

            IComm myComm = CommCoord.CurrentComm;

            if (!Config.Permissions.Stats)
            {
                frm_FeatureNotAvailablePopup popup = new frm_FeatureNotAvailablePopup(this.mfg.FeatureNotAvailableImage);
                popup.ShowDialog();
                return;
            }

            try
            {
                if (trend1.PeGrid.Zoom.Mode)
                {
                    DateTime meZoomMinTime = DateTime.FromOADate(trend1.PeGrid.Zoom.MinX);
                    DateTime meZoomMaxTime = DateTime.FromOADate(trend1.PeGrid.Zoom.MaxX);
                    myComm.LiveData.CO.FindValue(meZoomMinTime, out StartIndex);
                    myComm.LiveData.CO.FindValue(meZoomMaxTime, out EndIndex);

                    // A zoom spanning 10 indices or fewer, e.g. 100 to 110, does nothing and shows
                    // no message.
                    if (EndIndex - StartIndex > 10)
                    {
                        try
                        {
                            DataTag PVtag = new DataTag(0, Config.myMFGInfo.PVLongName, 0, (EndIndex - StartIndex));
                            DataTag COtag = new DataTag(0, Config.myMFGInfo.COLongName, 0, (EndIndex - StartIndex));
                            DataTag SPtag = new DataTag(0, Config.myMFGInfo.SPLongName, 0, (EndIndex - StartIndex));

                            for (int i = StartIndex; i < EndIndex; i++)
                            {
                                // A row missing any of the three values is dropped from all three
                                // tags so they stay row-aligned.
                                if (myComm.LiveData.PV.data[i] != null &&
                                    myComm.LiveData.CO.data[i] != null &&
                                    myComm.LiveData.SP.data[i] != null)
                                {
                                    PVtag.AddPoint((float)myComm.LiveData.PV.data[i], myComm.LiveData.PV.TimeStamp[i]);
                                    COtag.AddPoint((float)myComm.LiveData.CO.data[i], myComm.LiveData.CO.TimeStamp[i]);
                                    SPtag.AddPoint((float)myComm.LiveData.SP.data[i], myComm.LiveData.SP.TimeStamp[i]);
                                }
                            }

                            ProcessDataForStats(PVtag, SPtag, COtag);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error Polling Trend For Data: " + ex.Message);
                        }
                    }
                }
                else
                {
                    // Without a zoom the whole live tags are passed on as shallow clones.
                    DataTag PVtag = myComm.LiveData.PV.ShallowClone();
                    DataTag COtag = myComm.LiveData.CO.ShallowClone();
                    DataTag SPtag = myComm.LiveData.SP.ShallowClone();

                    ProcessDataForStats(PVtag, SPtag, COtag);
                }
            }
            catch
            {
            }
		}

		private void ProcessDataForStats(DataTag _pv, DataTag _sp, DataTag _co)
		{
			// If any tag holds more than 5000 points the thinning dialog runs; cancelling it stops
			// the launch, and otherwise the thinned or original tags are used.
			int MAX_ALLOCATION_EXTENSION = 5000;	// how many more than standard we should allow
			// if there's too much data, remove some
			if (_pv.nPoints > MAX_ALLOCATION_EXTENSION || _co.nPoints > MAX_ALLOCATION_EXTENSION || _sp.nPoints > MAX_ALLOCATION_EXTENSION)
			{
				frm_DataTagThinning frm = new frm_DataTagThinning(Config, _co, _pv, _sp, MAX_ALLOCATION_EXTENSION);
				frm.ShowDialog();
				if (!frm.Cancelled)
				{
					if (frm.Thinned)
					{
						LaunchTunerAtStats(frm.ThinnedPV, frm.ThinnedSP, frm.ThinnedCO);
					}
					else
					{
						LaunchTunerAtStats(_pv, _sp, _co);
					}
				}
			}
			else
			{
				LaunchTunerAtStats(_pv, _sp, _co);
			}
		}

		/// <summary>
		/// Builds a saved-session document from the given tags and opens it in a new top-level
		/// tuner window marked as a statistics session.
		/// </summary>
		private void LaunchTunerAtStats(DataTag _pv, DataTag _sp, DataTag _co)
		{
			XmlDocument _doc = new XmlDocument();
			XmlNode _body = _doc.AppendChild(_doc.CreateNode(XmlNodeType.Element, "body", ""));
			
			// Round-trips the current static data through XML so the new session gets its own
			// StaticData rather than this page's instance.
			Static.AddSaveData(_body);

			StaticData _statics = new StaticData(null, Config.QuickListControllers);
			_statics.RestoreFromXml(_body.FirstChild);		// get the static node

			// The column numbers match the order of AllTags below: PV 0, SP 1, CO 2.
			_statics.pvCol = 0;
			_statics.coCol = 2;
			_statics.spCol = 1;

			_statics.AllTags = new DataTag[] { _pv, _sp, _co };

			_doc = new XmlDocument();
			_body = _doc.AppendChild(_doc.CreateNode(XmlNodeType.Element, MyRestoreNodeName, ""));
			_statics.AddSaveData(_body);

			// Appending to InnerXml adds step entries marking Start and DataImport as complete,
			// with the same column numbers, so the session opens past those steps.
			_body.InnerXml +=
				"<TunerVersion>1.8</TunerVersion>" +
				"<Start NextOK=\"True\" />" +
				"<DataImport NextOK=\"True\" FirstTime=\"False\" " +
				"lastPVcol=\"0\" lastSPcol=\"1\" lastCOcol=\"2\" " +
				"/>";

			// The new window gets a fresh config copy carrying this loop's ID and a fresh copy of
			// the manufacturer info.
			ConfigData _configData = Config.FreshCopy();
			_configData.LoopID = Config.LoopID;

			RibbonForm1 m = RibbonForm1.CreateTopLevelForm(_configData, mfg.FreshCopy(), null, false, null);
			// The stats flag is set on the config object already handed to the form, before the
			// session is restored.
			_configData.thisIsAStatsSession = true;
			m.RestoreSession(null, TunerCommBase.SaveRestore.SessionOpenMode.Default, _doc);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Holds the timers created with it, so they are disposed with the page in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private C1.Win.C1Ribbon.C1Ribbon c1Ribbon1;
		private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
		private C1.Win.C1Ribbon.RibbonConfigToolBar ribbonConfigToolBar1;
		private C1.Win.C1Ribbon.RibbonQat ribbonQat1;
		private C1.Win.C1Ribbon.RibbonTab rtOPC;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroup5;
		private C1.Win.C1Ribbon.RibbonToggleButton tglTrack;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroup1;
		private C1.Win.C1Ribbon.RibbonToggleGroup ribbonToggleGroup1;
		private C1.Win.C1Ribbon.RibbonMenu mnuHist;
		private C1.Win.C1Ribbon.RibbonButton mnuHist1;
		private C1.Win.C1Ribbon.RibbonButton mnuHist2;
		private C1.Win.C1Ribbon.RibbonButton mnuHist3;
		private C1.Win.C1Ribbon.RibbonButton mnuHist4;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroup7;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton3;
		private C1.Win.C1Ribbon.RibbonButton rBtn_CopyPlot;
		private C1.Win.C1Ribbon.RibbonButton rBtn_PrintPlot;
		private System.Windows.Forms.Timer tmrOPCTuningsRefresh;
		private C1.Win.C1Ribbon.RibbonButton rBtn_UndoZoom;
		private C1.Win.C1Ribbon.RibbonToggleButton rtBtn_ExportData;
		/// <summary>
		/// The trend refresh timer is public, unlike the page's other designer fields.
		/// </summary>
		public System.Windows.Forms.Timer tmrOPCTrendRefresh;
		private C1.Win.C1Ribbon.RibbonGroup ribbonGroup2;
		private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButton1;
		private System.Windows.Forms.GroupBox gb_Faceplate;
		private System.Windows.Forms.GroupBox gb_TrendObject;
		private JalsaLia.RealTimeTrend trend1;
		private System.Windows.Forms.GroupBox gb_TuningValues;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnl_Faceplate;
		private C1.Win.C1Ribbon.RibbonButton ScalingButton;
		private C1.Win.C1Ribbon.RibbonButton rbtn_yAxes;
		private C1.Win.C1Ribbon.RibbonButton ribbonButton1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page2_6));
			this.c1Ribbon1 = new C1.Win.C1Ribbon.C1Ribbon();
			this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
			this.ribbonConfigToolBar1 = new C1.Win.C1Ribbon.RibbonConfigToolBar();
			this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
			this.rtOPC = new C1.Win.C1Ribbon.RibbonTab();
			this.ribbonGroup5 = new C1.Win.C1Ribbon.RibbonGroup();
			this.rtBtn_ExportData = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.tglTrack = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.ScalingButton = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonButton1 = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroup1 = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonToggleGroup1 = new C1.Win.C1Ribbon.RibbonToggleGroup();
			this.mnuHist = new C1.Win.C1Ribbon.RibbonMenu();
			this.mnuHist1 = new C1.Win.C1Ribbon.RibbonButton();
			this.mnuHist2 = new C1.Win.C1Ribbon.RibbonButton();
			this.mnuHist3 = new C1.Win.C1Ribbon.RibbonButton();
			this.mnuHist4 = new C1.Win.C1Ribbon.RibbonButton();
			this.rbtn_yAxes = new C1.Win.C1Ribbon.RibbonButton();
			this.rBtn_UndoZoom = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroup7 = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonButton3 = new C1.Win.C1Ribbon.RibbonButton();
			this.rBtn_CopyPlot = new C1.Win.C1Ribbon.RibbonButton();
			this.rBtn_PrintPlot = new C1.Win.C1Ribbon.RibbonButton();
			this.ribbonGroup2 = new C1.Win.C1Ribbon.RibbonGroup();
			this.ribbonToggleButton1 = new C1.Win.C1Ribbon.RibbonToggleButton();
			this.tmrOPCTrendRefresh = new System.Windows.Forms.Timer(this.components);
			this.tmrOPCTuningsRefresh = new System.Windows.Forms.Timer(this.components);
			this.gb_Faceplate = new System.Windows.Forms.GroupBox();
			this.gb_TrendObject = new System.Windows.Forms.GroupBox();
			this.trend1 = new JalsaLia.RealTimeTrend();
			this.gb_TuningValues = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pnl_Faceplate = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).BeginInit();
			this.gb_TrendObject.SuspendLayout();
			this.gb_TuningValues.SuspendLayout();
			this.pnl_Faceplate.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1Ribbon1
			// 
			this.c1Ribbon1.ApplicationMenuHolder = this.ribbonApplicationMenu1;
			this.c1Ribbon1.ConfigToolBarHolder = this.ribbonConfigToolBar1;
			this.c1Ribbon1.Name = "c1Ribbon1";
			this.c1Ribbon1.QatHolder = this.ribbonQat1;
			this.c1Ribbon1.Tabs.Add(this.rtOPC);
			this.c1Ribbon1.VisualStyle = C1.Win.C1Ribbon.VisualStyle.Office2007Black;
			// 
			// ribbonApplicationMenu1
			// 
			this.ribbonApplicationMenu1.ID = "ribbonApplicationMenu1";
			// 
			// ribbonConfigToolBar1
			// 
			this.ribbonConfigToolBar1.ID = "ribbonConfigToolBar1";
			// 
			// ribbonQat1
			// 
			this.ribbonQat1.ID = "ribbonQat1";
			// 
			// rtOPC
			// 
			this.rtOPC.Groups.Add(this.ribbonGroup5);
			this.rtOPC.Groups.Add(this.ribbonGroup1);
			this.rtOPC.Groups.Add(this.ribbonGroup7);
			this.rtOPC.Groups.Add(this.ribbonGroup2);
			this.rtOPC.ID = "rtOPC";
			this.rtOPC.Text = "Implement Tunings";
			// 
			// ribbonGroup5
			// 
			this.ribbonGroup5.ID = "ribbonGroup5";
			this.ribbonGroup5.Items.Add(this.rtBtn_ExportData);
			this.ribbonGroup5.Items.Add(this.tglTrack);
			this.ribbonGroup5.Items.Add(this.ScalingButton);
			this.ribbonGroup5.Items.Add(this.ribbonButton1);
			this.ribbonGroup5.Text = "Data";
			// 
			// rtBtn_ExportData
			// 
			this.rtBtn_ExportData.ID = "rtBtn_ExportData";
			this.rtBtn_ExportData.SmallImage = ((System.Drawing.Image)(resources.GetObject("rtBtn_ExportData.SmallImage")));
			this.rtBtn_ExportData.Text = "Export Data";
			this.rtBtn_ExportData.PressedChanged += new System.EventHandler(this.rtBtn_ExportData_PressedChanged);
			this.rtBtn_ExportData.Click += new System.EventHandler(this.rtBtn_ExportData_Clicked);
			// 
			// tglTrack
			// 
			this.tglTrack.ID = "tglTrack";
			this.tglTrack.SmallImage = ((System.Drawing.Image)(resources.GetObject("tglTrack.SmallImage")));
			this.tglTrack.Text = "Track Values";
			this.tglTrack.PressedChanged += new System.EventHandler(this.tglTrack_PressedChanged_1);
			// 
			// ScalingButton
			// 
			this.ScalingButton.Enabled = false;
			this.ScalingButton.ID = "ScalingButton";
			this.ScalingButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("ScalingButton.SmallImage")));
			this.ScalingButton.Text = "Change Scalings";
			this.ScalingButton.Visible = false;
			this.ScalingButton.Click += new System.EventHandler(this.ScalingButton_Click);
			// 
			// ribbonButton1
			// 
			this.ribbonButton1.ID = "ribbonButton1";
			this.ribbonButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.SmallImage")));
			this.ribbonButton1.Text = "Analyze";
			this.ribbonButton1.Click += new System.EventHandler(this.btn_AnalyzeData_Click);
			// 
			// ribbonGroup1
			// 
			this.ribbonGroup1.ID = "ribbonGroup1";
			this.ribbonGroup1.Items.Add(this.ribbonToggleGroup1);
			this.ribbonGroup1.Items.Add(this.mnuHist);
			this.ribbonGroup1.Items.Add(this.rbtn_yAxes);
			this.ribbonGroup1.Items.Add(this.rBtn_UndoZoom);
			this.ribbonGroup1.Text = "Axis Options";
			// 
			// ribbonToggleGroup1
			// 
			this.ribbonToggleGroup1.ID = "ribbonToggleGroup1";
			// 
			// mnuHist
			// 
			this.mnuHist.ID = "mnuHist";
			this.mnuHist.Items.Add(this.mnuHist1);
			this.mnuHist.Items.Add(this.mnuHist2);
			this.mnuHist.Items.Add(this.mnuHist3);
			this.mnuHist.Items.Add(this.mnuHist4);
			this.mnuHist.SmallImage = ((System.Drawing.Image)(resources.GetObject("mnuHist.SmallImage")));
			this.mnuHist.Text = "History";
			// 
			// mnuHist1
			// 
			this.mnuHist1.ID = "mnuHist1";
			this.mnuHist1.Tag = "5";
			this.mnuHist1.Text = "5 Minutes";
			// 
			// mnuHist2
			// 
			this.mnuHist2.ID = "mnuHist2";
			this.mnuHist2.Tag = "15";
			this.mnuHist2.Text = "15 Minutes";
			// 
			// mnuHist3
			// 
			this.mnuHist3.ID = "mnuHist3";
			this.mnuHist3.Tag = "60";
			this.mnuHist3.Text = "60 Minutes";
			// 
			// mnuHist4
			// 
			this.mnuHist4.ID = "mnuHist4";
			this.mnuHist4.Tag = "60";
			this.mnuHist4.Text = "Custom...";
			// 
			// rbtn_yAxes
			// 
			this.rbtn_yAxes.ID = "rbtn_yAxes";
			this.rbtn_yAxes.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_yAxes.SmallImage")));
			this.rbtn_yAxes.Text = "Y-Axis: Auto";
			this.rbtn_yAxes.Click += new System.EventHandler(this.rbtn_yAxes_Click);
			// 
			// rBtn_UndoZoom
			// 
			this.rBtn_UndoZoom.Enabled = false;
			this.rBtn_UndoZoom.ID = "rBtn_UndoZoom";
			this.rBtn_UndoZoom.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_UndoZoom.SmallImage")));
			this.rBtn_UndoZoom.Text = "Undo Zoom";
			this.rBtn_UndoZoom.Click += new System.EventHandler(this.rBtn_UndoZoom_Click);
			// 
			// ribbonGroup7
			// 
			this.ribbonGroup7.ID = "ribbonGroup7";
			this.ribbonGroup7.Items.Add(this.ribbonButton3);
			this.ribbonGroup7.Items.Add(this.rBtn_CopyPlot);
			this.ribbonGroup7.Items.Add(this.rBtn_PrintPlot);
			this.ribbonGroup7.Text = "Plot ";
			// 
			// ribbonButton3
			// 
			this.ribbonButton3.ID = "ribbonButton3";
			this.ribbonButton3.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton3.SmallImage")));
			this.ribbonButton3.Text = "Plot Options";
			this.ribbonButton3.Click += new System.EventHandler(this.ribbonButton3_Click_1);
			// 
			// rBtn_CopyPlot
			// 
			this.rBtn_CopyPlot.ID = "rBtn_CopyPlot";
			this.rBtn_CopyPlot.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_CopyPlot.SmallImage")));
			this.rBtn_CopyPlot.Text = "Copy Plot";
			this.rBtn_CopyPlot.Click += new System.EventHandler(this.rBtn_CopyPlot_Click);
			// 
			// rBtn_PrintPlot
			// 
			this.rBtn_PrintPlot.ID = "rBtn_PrintPlot";
			this.rBtn_PrintPlot.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_PrintPlot.SmallImage")));
			this.rBtn_PrintPlot.Text = "Print Plot";
			this.rBtn_PrintPlot.Click += new System.EventHandler(this.rBtn_PrintPlot_Click);
			// 
			// ribbonGroup2
			// 
			this.ribbonGroup2.ID = "ribbonGroup2";
			this.ribbonGroup2.Items.Add(this.ribbonToggleButton1);
			this.ribbonGroup2.Text = "FacePlate";
			// 
			// ribbonToggleButton1
			// 
			this.ribbonToggleButton1.ID = "ribbonToggleButton1";
			this.ribbonToggleButton1.Pressed = true;
			this.ribbonToggleButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonToggleButton1.SmallImage")));
			this.ribbonToggleButton1.Text = "Show Faceplate";
			this.ribbonToggleButton1.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
			this.ribbonToggleButton1.PressedChanged += new System.EventHandler(this.ribbonToggleButton1_Click);
			// 
			// tmrOPCTrendRefresh
			// 
			this.tmrOPCTrendRefresh.Interval = 200;
			this.tmrOPCTrendRefresh.Tick += new System.EventHandler(this.tmrOPCTrendRefresh_Tick);
			// 
			// tmrOPCTuningsRefresh
			// 
			this.tmrOPCTuningsRefresh.Interval = 2000;
			this.tmrOPCTuningsRefresh.Tick += new System.EventHandler(this.tmrOPCTuningsRefresh_Tick);
			// 
			// gb_Faceplate
			// 
			this.gb_Faceplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gb_Faceplate.Location = new System.Drawing.Point(0, 0);
			this.gb_Faceplate.Name = "gb_Faceplate";
			this.gb_Faceplate.Size = new System.Drawing.Size(285, 486);
			this.gb_Faceplate.TabIndex = 16;
			this.gb_Faceplate.TabStop = false;
			// 
			// gb_TrendObject
			// 
			this.gb_TrendObject.Controls.Add(this.trend1);
			this.gb_TrendObject.Location = new System.Drawing.Point(294, 158);
			this.gb_TrendObject.Name = "gb_TrendObject";
			this.gb_TrendObject.Size = new System.Drawing.Size(148, 413);
			this.gb_TrendObject.TabIndex = 17;
			this.gb_TrendObject.TabStop = false;
			// 
			// trend1
			// 
			this.trend1.ChopReductionEnabled = true;
			this.trend1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trend1.Location = new System.Drawing.Point(3, 16);
			this.trend1.Name = "trend1";
			this.trend1.Size = new System.Drawing.Size(142, 394);
			this.trend1.TabIndex = 0;
			this.trend1.Text = "realTimeTrend1";
			this.trend1.TimeUnit = JalsaLia.Trend.TimeUnits.Minutes;
			this.trend1.TimeWindow = 0D;
			this.trend1.UpdatePeriodMultiplier = 1D;
			// 
			// gb_TuningValues
			// 
			this.gb_TuningValues.Controls.Add(this.panel1);
			this.gb_TuningValues.Location = new System.Drawing.Point(464, 376);
			this.gb_TuningValues.Name = "gb_TuningValues";
			this.gb_TuningValues.Size = new System.Drawing.Size(578, 138);
			this.gb_TuningValues.TabIndex = 18;
			this.gb_TuningValues.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(572, 119);
			this.panel1.TabIndex = 9;
			// 
			// pnl_Faceplate
			// 
			this.pnl_Faceplate.Controls.Add(this.gb_Faceplate);
			this.pnl_Faceplate.Location = new System.Drawing.Point(3, 158);
			this.pnl_Faceplate.Name = "pnl_Faceplate";
			this.pnl_Faceplate.Size = new System.Drawing.Size(285, 486);
			this.pnl_Faceplate.TabIndex = 19;
			// 
			// Page2_6
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnl_Faceplate);
			this.Controls.Add(this.gb_TuningValues);
			this.Controls.Add(this.gb_TrendObject);
			this.Controls.Add(this.c1Ribbon1);
			this.Name = "Page2_6";
			this.Size = new System.Drawing.Size(874, 553);
			this.Resize += new System.EventHandler(this.Page6_Implement_Resize);
			((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).EndInit();
			this.gb_TrendObject.ResumeLayout(false);
			this.gb_TuningValues.ResumeLayout(false);
			this.pnl_Faceplate.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
