using System;
using System.Collections;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace LP_Tuner
{
	/// <summary>
    /// A graph that draws changing colored traces, based on a list of traces (DataTags from JalsaLia)
    /// The traces can be grouped into subsets
	/// </summary>
	public class FlashTrend:Pesgo
	{
        #region class specific vars
        /// <summary>
        /// Used as the null value for both X and Y and to pad short traces; a real sample equal to
        /// -9999 is treated the same way.
        /// </summary>
        private const int DATA_NULL_VALUE		= -9999;	// our null value
        private const int YDATA_PROPERTY = 2140;            // property id of the y data vector
        private const int XDATA_PROPERTY = 3013;            // property id of the x data vector

        int[] flashDirection;                           // The flashing direction of any trace
        int[] flashAmount;                              // the current flahsing level of any trace
        /// <summary>
        /// Ticks every 75 ms on a thread-pool thread.
        /// </summary>
        System.Timers.Timer FlashTimer=new System.Timers.Timer(75);     //Flashes the graph colors.  This will only be active when the mouse is moving
        System.Timers.Timer DrawLooper=new System.Timers.Timer(1);      //a one-shot timer that runs a draw and a refresh
        ContextMenuStrip myMenu;                        //a context menu, if any that is associated with this graph so that it will pop up if we right click on a highligthed trace
        #endregion
        #region ForestStructures
        bool iOwnMenu = false;       // true while the context menu was shown by this control
        float[][] normalizedData;       // normalized data for faster drawing. Traces in this array are guarenteed to be the same length
        double[][] nTimes;                  // normalized time for faster drawing time -9999 indicates a gap
        float[] nullData;
        double[] nullTimes;
        float[] graphdata;                  //The normalized data actually drawn to the graph
        double[] graphTimes;                //The normalized Times actually drawn to the graph
        Rectangle[] gridRect;               // A collection of rectangles for each axis
        public int[][,] mHighlight;         //Data structures to hold information about highlighting

        #endregion

        #region ForestVariables
        public bool hasBeenHighlighted = false; //has anything BECOME highlighted true if anything hss BECOME higlighted FALSE is Nothing has been highlighted and properly cleaned up after
        private bool mDown = false;     //if the mouse is down, largely concerned with keeping the menu from popping up if you are drag clicking 

        private int cHigh = -1;         //the raw 'index' of the highlighted trace.  Used for popup menu check so shouldn't be affected by subsets, is actually used to order draw
        float _miny = 0;                //miny of the currently highlighted trace
        float _maxy=1;                      //maxy of the currently highlighted trace
        #endregion
        #region Enumerations
        public enum DisplayStyles { Default, LPData }
        #endregion


        int flashLevel = 1;             // The flashing level of the current trace if there is a current trace

        #region DelegatesAndEvents
        private delegate void DrawDelegate();
        
        public event EventHandler HighlightChanged;         //Fires when the Highlighted trace has changed.
        public event EventHandler FlashLevelChanged;        // Fires when the FlashLevel has changed. 
        #endregion

        /// <summary>
        /// Constructor.  Initial Conditions
        /// </summary>
		public FlashTrend()
		{
            ((BaseGraphDataItems)PeData).NullDataValue = DATA_NULL_VALUE;
            PeData.NullDataValueX = DATA_NULL_VALUE;
        
            PeGrid.LineControl =GridLineControl.None;
            PeConfigure.CacheBmp = true;
            PeConfigure.PrepareImages = true;                   //makes it faster
            PeLegend.Show = false;                              //no legends around this baby.  Too many and the would get messy
            PeUserInterface.Allow.Customization = false;        //No customization allowed.  
            PeUserInterface.Allow.Popup = false;                //no Popupmenus allowed.  
            PeUserInterface.Allow.Maximization = false;         //Or Maximization.  
            PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;   //zooming is allowed horizontally and vertically

            PeZoomIn += new Gigasoft.ProEssentials.Pesgo.ZoomInEventHandler(Trend_PeZoomHandler);      //Intercept zooming events
            PeZoomOut += new Gigasoft.ProEssentials.Pesgo.ZoomOutEventHandler(Trend_PeZoomHandler);     //Intercept Zooming events

            Resize += new EventHandler(FlashTrend_Resize);



            MouseMove += new MouseEventHandler(FlashTrend_MouseMove);
            MouseLeave += new EventHandler(FlashTrend_MouseLeave);
            MouseDown += new MouseEventHandler(FlashTrend_MouseDown);
            MouseUp += new MouseEventHandler(FlashTrend_MouseUp);
            VisibleChanged += new EventHandler(FlashTrend_VisibleChanged); //Intercept visibility events
            //initialize the flashing timer
            FlashTimer.AutoReset = true;
            FlashTimer.Enabled = false;
            FlashTimer.Elapsed += new ElapsedEventHandler(FlashTimer_Elapsed);

            // One-shot: each enabling gives a single draw and refresh, and enabling it again
            // before it fires does not queue a second one.
            DrawLooper.AutoReset = false;
            DrawLooper.Enabled = false;
            DrawLooper.Elapsed += new ElapsedEventHandler(DrawLooper_Elapsed);


        }

        private void DrawLooper_Elapsed(object sender, ElapsedEventArgs e)
        {
            Draw();
            Refresher(null,null);
        }

        #region control windows events
        /// <summary>
        /// Intercepts the visiblechanged event so that we can draw at the correct time.
        /// </summary>
        /// <param name="sender">null</param>
        /// <param name="e">null</param>
        private void FlashTrend_VisibleChanged(object sender, EventArgs e)
        {
            // do nothing in design mode
            if (this.Site != null && this.Site.DesignMode) return;
            // Becoming visible renormalizes and redraws; the map is built after Refresh so the
            // axis rectangles reflect the drawn layout.
            if (Visible)
            {
                if (RawTags == null) return;
                normalizationRequired = true;
                Draw();
                Refresh();
                make_HighlightMap();
            }
            
        }
        /// <summary>
        /// Intercepts the Resize event so we know we have to get clever with out map
        /// </summary>
        /// <param name="sender">null</param>
        /// <param name="e">null</param>
        private void FlashTrend_Resize(object sender, EventArgs e)
        {
            // Only flags the work; normalization and the map are redone on the next Draw or mouse
            // hit.
            normalizationRequired = true;
            newMapRequired = true;
        }
        /// <summary>
        /// A handler for zooming events.  Determines what the new maps look like and handles unimportant stuf
        /// </summary>
        /// <param name="sender">null</param>
        /// <param name="e">null</param>
        private void Trend_PeZoomHandler(object sender, EventArgs e)
        {
            // Renormalizing after a zoom re-decimates over the zoomed time range only.
            normalizationRequired = true;
            newMapRequired = true;
            Draw();
        }
        /// <summary>
        /// Intercepts the Mouse Up event for determining when to stop drawing the context menu, and activte a right click event
        /// </summary>
        /// <param name="sender">null</param>
        /// <param name="e">null</param>
        private void FlashTrend_MouseUp(object sender, MouseEventArgs e)
        {
            mDown = false;
            // The menu opens on release only while a trace is highlighted. myMenu must have been
            // set by SetTags before any mouse event reaches this control.
            if (currentlyHighlighted != -1 && !myMenu.Visible)
            {
                iOwnMenu = true;
                myMenu.Show(this, e.X + 2, e.Y + 2);
            }
        }
        /// <summary>
        /// Intercepts the Mouse Down event to determine if we are going to popup the mouse.
        /// </summary>
        /// <param name="sender">null</param>
        /// <param name="e">null</param>
        private void FlashTrend_MouseDown(object sender, MouseEventArgs e)
        {

            mDown = true;
            // Recomputing on press makes a click act on the trace under the cursor even if no move
            // event came first.
            computeFlash(e.X, e.Y);
        }
        /// <summary>
        /// Intercepts the MouseMove event and highlights an appropriate trace if there is one.
        /// </summary>
        /// <param name="sender">null</param>
        /// <param name="e">Mouse coodinates</param>
        private void FlashTrend_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // While the menu is open or a button is held, the highlight is frozen, so the menu
                // and a drag-zoom refer to the trace that was under the cursor.
                if (myMenu.Visible) return;
                if (mDown) return;
                computeFlash(e.X, e.Y);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Intercepts the MouseLeave event and forces the flashtimer to decay to base color
        /// </summary>
        /// <param name="sender">null</param>
        /// <param name="e">null</param>
        private void FlashTrend_MouseLeave(object sender, EventArgs e)
        {
            if (myMenu.Visible) return;
            // Clearing the highlight and setting every direction to -1 lets all traces decay to
            // the resting width.
            currentlyHighlighted = -1;
            for (int i = 0; i < flashDirection.Length; i++)
            {
                flashDirection[i] = -1;
            }
            FlashTimer.Enabled = true;
        }
        #endregion
        #region public stuff

        /// <summary>
        /// The current highlighted trace, -1 if nothing is highlighted
        /// </summary>
        public int currentlyHighlighted
        {
            get { return cHigh; }
            private set
            {
                // The range and the event update only on an actual change; setting the same index
                // again does nothing.
                bool changed = value != cHigh;
                cHigh = value;
                if (changed)
                {
                    if (cHigh != -1)
                    {
                        // The range is always read from axis 0.
                        PeGrid.WorkingAxis=0;
                        double miny, maxy;
                        if (PeGrid.Zoom.Mode)
                        {
                            miny = PeGrid.Zoom.MinY;
                            maxy = PeGrid.Zoom.MaxY;
                        }
                        else
                        {
                            miny = PeGrid.Configure.ManualMinY;
                            maxy = PeGrid.Configure.ManualMaxY;
                        }
                        // Converts the axis range into trace units as offset + value * span from
                        // minsSpans, the offset being the trace value drawn at 0. Example: axis
                        // -0.05..1.05 with offset 10 and span 30 reports 8.5..41.5. minsSpans must
                        // be filled by CreateNormalizedData before any trace is highlighted.
                        _miny = (float)miny * minsSpans[cHigh][1] + minsSpans[cHigh][0];
                        _maxy =(float)maxy * minsSpans[cHigh][1] + minsSpans[cHigh][0];
                    }
                    // Subscribers receive the new index as the sender argument, not the control;
                    // -1 means nothing is highlighted.
                    if (HighlightChanged != null) HighlightChanged.Invoke(cHigh,null);

                }
            }
        }


        /// <summary>
        /// the minimum y value of the current highlighted trace
        /// </summary>
        public float MinY
        {
            get { return _miny; }
        }

        /// <summary>
        /// the maximum y value of the current highlighted trace
        /// </summary>
        public float MaxY
        {
            get { return _maxy;}
        }

        #endregion

        #region Flash Timer events
        /// <summary>
        /// Intercepts the tick events of the Flash Timer
        /// </summary>
        /// <param name="sender">null</param>
        /// <param name="e">null</param>
        private void FlashTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            int level=-1;
            int done = 0;
            for (int i = 0; i < flashDirection.Length; i++)
            {
                // The highlighted trace steps +2 and the others -1, clamped to 1..5. From rest the
                // highlighted trace goes 1, 3, 5 and stays there, while the others fall back to 1
                // one level per tick.
                flashAmount[i] +=flashDirection[i];
                if (flashAmount[i] > 5) flashAmount[i] = 5;
                if (flashAmount[i] < 1) flashAmount[i] = 1;
                if (flashAmount[i] == 5 || flashAmount[i]==1) done++;
                // Only shown traces count toward the reported level; it stays -1 if none is shown.
                if (tagShown[i])
                {
                    if (flashAmount[i] > level)
                    {
                        level = flashAmount[i];
                    }
                }
            }
            // The timer stops once every trace sits at 1 or 5.
            if (done == flashDirection.Length) FlashTimer.Enabled = false;
            // Elapsed runs on a thread-pool thread, so the draw is handed to the one-shot
            // DrawLooper, and Draw and Refresher marshal to the UI thread.
            DrawLooper.Enabled = true;
            if (flashLevel != level)
            {
                flashLevel = level;
                // Subscribers receive the new level as the sender argument, not the control.
                if(FlashLevelChanged!=null)FlashLevelChanged.Invoke(this.flashLevel,null);
            }
        }
        #endregion

        /// <summary>
        /// Redraws the control
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void Refresher(object o, EventArgs e)
        {
            // Two null arguments are passed to match the EventHandler signature.
            if (this.InvokeRequired)
            {
                EventHandler d = new EventHandler(Refresher);
                object[] x = new object[2];
               this.Invoke(d, x);
         }
        else
           this.Refresh();
        }

        /// <summary>
        /// The first axis rectangle containing the mouse decides; outside every rectangle the
        /// current highlight is kept.
        /// </summary>
        private void computeFlash(int mouseX, int mouseY)
        {
            if (newMapRequired) make_HighlightMap();
            for (int i = 0; i < mHighlight.Length ; i++)
            {

                if (mouseX >= gridRect[i].Left && mouseX < gridRect[i].Right && mouseY >= gridRect[i].Top && mouseY < gridRect[i].Bottom)
                {
                    //valid area;
                    int h = mHighlight[i][mouseX - gridRect[i].Left, mouseY - gridRect[i].Top];
                    if (h != currentlyHighlighted)
                    {
                        currentlyHighlighted = h;
                        for (int k = 0; k < flashDirection.Length; k++)
                        {
                            if (k == h) flashDirection[k] = 2;
                            else flashDirection[k] = -1;

                        }
                        FlashTimer.Enabled = true;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Highlights a trace by raw tag index from code; -1 lets every trace decay.
        /// </summary>
        public void FlashThisTag(int Index)
        {
            currentlyHighlighted = Index;
            for (int k = 0; k < flashDirection.Length; k++)
            {
                if (k == Index) flashDirection[k] = 2;
                else flashDirection[k] = -1;

            }
            FlashTimer.Enabled = true;
        }

        #region TimeUnits
        /// <summary>
        /// An enumeration of various time units
        /// </summary>
		public enum TimeUnits { Miliseconds=0, Seconds=1,Minutes=2,Hours=3}				// 0,1,2,3
		
        TimeUnits _timeUnit=TimeUnits.Seconds;
        string _timeString = "Seconds";
        /// <summary>
        /// The base returned time units (currently fixed) 
        /// </summary>
		public TimeUnits TimeUnit
		{
			get { return _timeUnit; }
			set 
			{
		
				switch((int)value)
				{
					case (int)TimeUnits.Miliseconds:	
						_timeUnit = value;
						_timeString="MilliSeconds";
						break;
					case (int)TimeUnits.Minutes:  
						_timeUnit = value;
						_timeString="Minutes";
						break;
					case (int)TimeUnits.Hours:
						_timeUnit = value;
						_timeString="Hours";
						break;
					// Seconds, and any value outside the four named units, land here and report
					// "Seconds".
					default:  
						_timeUnit = value;
						_timeString="Seconds";
						break;
						
				}
			}
		}

        public string TimeString { get { return _timeString; } }

        #endregion
        #region set data functions
        bool normalizationRequired = true;
        bool newMapRequired = true;
        int Points = 0;
        int Subsets = 0;
        bool showDate = false;
        DisplayStyles dStyle = DisplayStyles.Default;
        /// <summary>
        /// Tags must hold at least one tag, each with at least one point, and its first and last
        /// timestamps are taken as the tag's time range. clickMenu must not be null.
        /// </summary>
        public void SetTags(JalsaLia.DataTag[] Tags, JalsaLia.DataTag[][] DrawOrder, ContextMenuStrip clickMenu, DisplayStyles DisplayStyle, bool floatTime)
        {
            if (Tags.Length == 0) throw new Exception("Tag array must contain at least one member");
            showDate = !floatTime;
            dStyle = DisplayStyle;
            PeString.MainTitle = "";
            PeString.SubTitle = " ";
            myMenu = clickMenu;
            myMenu.Closed += new ToolStripDropDownClosedEventHandler(myMenu_Closed);
            RawTags = Tags;
            DateTime minTime= DateTime.MaxValue;
            DateTime maxTime = DateTime.MinValue;
            normalizedData = new float[RawTags.Length][];
            minsSpans = new float[RawTags.Length][];
            nTimes = new double[RawTags.Length][];
            flashAmount = new int[RawTags.Length];
            flashDirection = new int[RawTags.Length];
            for (int i = 0; i < RawTags.Length; i++)
            {
                if (RawTags[i].TimeStamp[0] < minTime) minTime = RawTags[i].TimeStamp[0];
                if (RawTags[i].TimeStamp[RawTags[i].nPoints - 1] > maxTime)
                    maxTime = RawTags[i].TimeStamp[RawTags[i].nPoints - 1];
            }

            PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinAndMax;
            PeGrid.Configure.ManualMinX = minTime.ToOADate();
            PeGrid.Configure.ManualMaxX = maxTime.ToOADate();
            // LPData leaves Y autoscaled for raw values; Default fixes Y to -0.05..1.05, a 5%
            // margin around the normalized 0..1 range.
            if (dStyle == DisplayStyles.LPData)      // we have chnaged to using the manipulated variable -100 -> 100 format.  
            {
                PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;
            }
            else
            {
                PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinAndMax;
                PeGrid.Configure.ManualMinY = -.05;
                PeGrid.Configure.ManualMaxY = 1.05;
            }
            // SetDrawOrder looks tags up in RawTags, so it must follow that assignment; mHighlight
            // is sized from the draworder it builds.
            SetDrawOrder(DrawOrder, null);
            mHighlight = new int[draworder.Length][,];
            CreateNormalizedData();
        }


        /// <summary>
        /// Receives an array of subsets
        /// </summary>
        /// <param name="TagOrder"></param>
        public void SetDrawOrder(JalsaLia.DataTag[][] TagOrder, Color[][] Colors)
        {

            // TagOrder holds one array per axis. Entries are matched to RawTags by tagName, first
            // match wins, and a null entry becomes -1, a placeholder subset that still counts in
            // Subsets. tagShown marks, by raw tag index, the tags drawn on any axis.
            draworder = new int[TagOrder.Length][];
            tagShown = new bool[RawTags.Length];
            Subsets = 0;
            for (int i = 0; i < TagOrder.Length; i++)
            {
                draworder[i] = new int[TagOrder[i].Length];
                for (int j = 0; j < TagOrder[i].Length; j++)
                {
                    bool found = false;
                    if (TagOrder[i][j] == null)
                    {
                        draworder[i][j] = -1;
                        found = true;
                        Subsets++;
                    }
                    else
                    {
                        for (int k = 0; k < RawTags.Length; k++)
                        {
                            if (TagOrder[i][j].tagName == RawTags[k].tagName)
                            {
                                draworder[i][j] = k;
                                found = true;
                                Subsets++;
                                tagShown[k] = true;
                                break;
                            }
                        }
                    }
                    // An unknown name throws, so RawTags must already be set.
                    if (!found) throw new Exception("Tag:" + TagOrder[i][j].tagName + " not found in RawTags.  please call SetTags before calling this function");
                }
            }
            for (int i = 0; i < draworder.Length; i++)
            {
                // Axis i takes the next draworder[i].Length subsets in order.
                PeGrid.MultiAxesSubsets[i] = draworder[i].Length;
            }
            gridRect = new Rectangle[draworder.Length];
            newMapRequired = true;
        }

        JalsaLia.DataTag[] RawTags;
        int[][] draworder;
        float[][] minsSpans;
        bool[] tagShown;
        void myMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (iOwnMenu)
            {
                iOwnMenu= false;
            }
        }

        /// <summary>
        /// Builds a pixel map per axis recording which trace lies near each point. Any exception
        /// leaves newMapRequired set, so the build is tried again later.
        /// </summary>
        private void make_HighlightMap()
        {
            try
            {
                //First compute the Gridrectangle... will only be done once per call though.
                for (int i = 0; i < draworder.Length; i++)
                {
                    PeGrid.WorkingAxis = i;
                    gridRect[i] = PeFunction.GetRectAxis();
                    // The Width and Height from GetRectAxis are used here as right and bottom
                    // edges; subtracting Left and Top turns them into sizes. CreateNormalizedData
                    // subtracts one pixel more.
                    gridRect[i].Width -= gridRect[i].Left;
                    gridRect[i].Height -= gridRect[i].Top;
                }

                //Individual Maps for different axes
                for (int wa = 0; wa < draworder.Length; wa++)
                {
                    int height = gridRect[wa].Height > 0 ? gridRect[wa].Height : 0;
                    int width = gridRect[wa].Width > 0 ? gridRect[wa].Width : 0;


                    // Each cell holds a raw tag index, or -1 where no trace is near.
                    mHighlight[wa] = new Int32[width, height];
                    for (int c = 0; c < width; c++)
                        for (int i = 0; i < height; i++) mHighlight[wa][c, i] = -1;
                        PeGrid.WorkingAxis = wa;
                    double MinX, MaxX, deltaX, deltaY, Miny, Maxy;

                    if (PeGrid.Zoom.Mode)
                    {

                        MinX = PeGrid.Zoom.MinX;
                        MaxX = PeGrid.Zoom.MaxX - MinX;
                        deltaX = MaxX / width;
                        Miny = PeGrid.Zoom.MinY;
                        Maxy = PeGrid.Zoom.MaxY - Miny;
                        deltaY = Maxy / height;
                    }
                    else
                    {

                        MinX = PeGrid.Configure.ManualMinX;
                        MaxX = PeGrid.Configure.ManualMaxX - MinX;
                        deltaX = MaxX / width;
                        Miny = PeGrid.Configure.ManualMinY;
                        Maxy = PeGrid.Configure.ManualMaxY - Miny;
                        deltaY = Maxy / height;
                    }
                    // Walking the entries from last to first lets earlier entries overwrite later
                    // ones where bands overlap, so the earliest entry on an axis wins the pixel.
                    for (int i = draworder[wa].Length - 1; i >= 0; i--)  //note that for cosntant Height map this is O(ntags*totaldatapoints)
                        if (draworder[wa][i] != -1)
                        {


                            int lastY = 0;
                            // For the first point, middle is worked out from height and Miny;
                            // after that it holds the previous point's row, so each band runs from
                            // the previous y to the current y, plus 3 pixels either way, and steep
                            // segments stay clickable.
                            int middle = height / 2 - (int)(Miny / deltaY);
                            for (int p = 0; p < Points; p++)
                            {
                                int xMap = (int)((nTimes[draworder[wa][i]][p] - MinX) / deltaX);
                                int yMap = (int)((normalizedData[draworder[wa][i]][p] - Miny) / deltaY);
                                // lastY holds the previous point's column. Columns are filled from
                                // one before whichever of that column and this point's column is
                                // lower, through two past this point, so the gaps between
                                // decimated points are covered.
                                int loval = lastY < xMap - 1 ? lastY - 1 : xMap - 1;
                                for (int j = loval; j <= xMap + 2; j++)
                                {
                                    int yplus, yminus;
                                    if (middle > yMap)
                                    {
                                        yminus = yMap - 3;
                                        yplus = middle + 3;
                                    }
                                    else
                                    {
                                        yminus = middle - 3;
                                        yplus = yMap + 3;
                                    }
                                    for (int k = yminus; k <= yplus; k++)
                                    {
                                        // Cells outside the map are skipped.
                                        if (j >= 0 && j < mHighlight[wa].GetUpperBound(0) && k >= 0 && k < mHighlight[wa].GetUpperBound(1))
                                        {
                                            // Rows are flipped because map row 0 is the top of the
                                            // axis while yMap grows upward.
                                            mHighlight[wa][j, mHighlight[wa].GetUpperBound(1) - k] = draworder[wa][i];
                                        }
                                    }
                                }
                                lastY = xMap;
                                middle = yMap;
                            }
                        }
                }
                newMapRequired = false;
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Normalize the data to be within 0 and 1 and to share the same time scale.  this will be called when changes are made to the zoom, and the number of points
        /// is either 5x the width of the graph control or 5 x the width of the data, whichever is smaller. 
        /// </summary>
        public void CreateNormalizedData()
        {
            if (RawTags == null) return;
            newMapRequired = true;
            DateTime minTime, maxTime;
            if (PeGrid.Zoom.Mode)
            {
                minTime = DateTime.FromOADate(PeGrid.Zoom.MinX);
                maxTime = DateTime.FromOADate(PeGrid.Zoom.MaxX);
            }
            else
            {
                minTime = DateTime.FromOADate(PeGrid.Configure.ManualMinX);
                maxTime = DateTime.FromOADate(PeGrid.Configure.ManualMaxX);
            }
            ArrayList[] origData = new ArrayList[RawTags.Length];
            ArrayList[] origTime = new ArrayList[RawTags.Length];
            int mostPoints = 0;
            for (int wa = 0; wa < draworder.Length; wa++)
            {
                PeGrid.WorkingAxis = wa;
                gridRect[wa] = PeFunction.GetRectAxis();
                gridRect[wa].Width -= gridRect[wa].Left + 1;
                gridRect[wa].Height -= gridRect[wa].Top + 1;
            }
            // A width of 0 or less (an empty axis rect less its left edge) means no layout yet; the client width is used instead,
            // and the range is widened to cover all tag data.
            if (gridRect[0].Width <= 0)
            {
                gridRect[0].Width = this.ClientSize.Width;
                for (int i = 0; i < RawTags.Length; i++)
                {
                    if (RawTags[i].TimeStamp[0] < minTime) minTime = RawTags[i].TimeStamp[0];
                    if (RawTags[i].TimeStamp[RawTags[i].nPoints - 1] > maxTime)
                        maxTime = RawTags[i].TimeStamp[RawTags[i].nPoints - 1];
                }
            }
            for (int i = 0; i < RawTags.Length; i++)
            {
                JalsaLia.DataTag t = RawTags[i];
                int start, stop;
                t.FindValue(minTime, out start);
                t.FindValue(maxTime, out stop);

                origData[i] = new ArrayList();
                origTime[i] = new ArrayList();
                // Keeps about five samples per pixel of the first axis width. Example: 200 pixels
                // wide and 5000 samples in range give 1000 grid points and an increment of 5.
                int ngridPoints = gridRect[0].Width * 5;
                int increment = (stop - start) / ngridPoints;
                // With fewer samples than grid points the division gives 0, so every sample is
                // kept.
                if (increment == 0) increment++;
                // One sample before the range, and one after it further down, are added so the
                // line reaches the axis edges.
                if (start > 0)
                {
                    origData[i].Add(t.data[start - 1]);
                    origTime[i].Add(t.TimeStamp[start - 1].ToOADate());
                }
                bool stophit = false;
                for (int j = start; j <= stop; j += increment)
                {
                    origData[i].Add(t.data[j]);
                    origTime[i].Add(t.TimeStamp[j].ToOADate());
                    if (j == stop) stophit = true;
                }
                // The stride can step past stop; adding it here keeps the last in-range sample.
                if (!stophit)
                {
                    origData[i].Add(t.data[stop]);
                    origTime[i].Add(t.TimeStamp[stop].ToOADate());
                }
                if (stop < t.nPoints - 1)
                {
                    origData[i].Add(t.data[stop + 1]);
                    origTime[i].Add(t.TimeStamp[stop + 1].ToOADate());
                }
                if (origData[i].Count > mostPoints) mostPoints = origData[i].Count;
            }
            graphdata = new float[mostPoints * origData.Length];
            graphTimes = new double[mostPoints * origData.Length];
            Points = mostPoints;
            for (int i = 0; i < origData.Length; i++)
            {
                normalizedData[i] = new float[mostPoints];
                nTimes[i] = new double[mostPoints];
                minsSpans[i] = new float[2];
                // These are the tag's own Min and Max, taken regardless of the time range chosen
                // here, so the scaling is the same at every zoom.
                float min = RawTags[i].Min;
                float max = RawTags[i].Max;
                float own = (float)RawTags[i].data[0];
                // The span is twice the larger distance from the first sample to Min or Max, so
                // with the first sample placed at 0.5 the whole Min..Max range fits within 0..1.
                // Example: Min 10, Max 30 and first sample 25 give a span of 30, so 10 maps to 0
                // and 30 to about 0.667.
                float span = own - min > max - own ? 2 * (own - min) : 2 * (max - own);
                // A span of zero, as for a flat trace, would divide by zero; a span of 2 keeps the
                // trace drawable at 0.5.
                if (span == 0) span = 2;
                // The value drawn at 0 is the first sample less half the span.
                minsSpans[i][0] = own - span / 2;
                minsSpans[i][1] = span;
                for (int j = 0; j < origData[i].Count; j++)
                {
                    if (dStyle == DisplayStyles.Default)
                        normalizedData[i][j] = (((float)origData[i][j] - own) / span + .5f);
                    else
                        normalizedData[i][j] = (float)origData[i][j];
                    nTimes[i][j] = (double)origTime[i][j];
                }
                // Shorter traces are padded with DATA_NULL_VALUE so every trace has exactly Points
                // entries; the constructor sets that value as the null value for both X and Y.
                for (int j = origData[i].Count; j < mostPoints; j++)
                {
                    normalizedData[i][j] = DATA_NULL_VALUE;
                    nTimes[i][j] = DATA_NULL_VALUE;
                }

            }


            nullData = new float[Points];
            nullTimes = new double[Points];
            for (int i = 0; i < Points; i++)
            {
                nullData[i] = DATA_NULL_VALUE;
                nullTimes[i] = DATA_NULL_VALUE;
            }

            normalizationRequired = false;
        }
        #endregion





        #region graphing stuff
        public void Draw()
        {

            if (RawTags == null) return;
            // Timer threads call Draw too; it reruns itself on the UI thread, and Invoke blocks
            // until that run finishes.
            if (InvokeRequired)
            {
                this.Invoke(new DrawDelegate(Draw));
            }
            else
            {
                if (normalizationRequired)
                {
                    CreateNormalizedData();
                }

                if (dStyle != DisplayStyles.LPData)PeData.RandomSubsetsToGraph[0] = -1;
                PeData.Subsets = Subsets;
                PeData.Points = Points;
                PeData.UsingXDataii = true;
                PeData.UsingYDataii = false;
                PeData.DateTimeMode = showDate;

                PeGrid.WorkingAxis = 0;

                PeString.XAxisLabel = "Time";
                PeString.YAxisLabel = "";
                for (int i = 0; i < draworder.Length; i++)
                {
                    PeGrid.MultiAxesSubsets[i] = draworder[i].Length;
                }
                if (dStyle == DisplayStyles.LPData)			// we have chnaged to using the manipulated variable -100 -> 100 format.  
                {
                    PeColor.GraphBackground = Color.Black;
                    PeColor.SubsetColors[0] = Color.White;
                    PeColor.SubsetColors[1] = Color.Blue;
                    PeColor.SubsetColors[2] = Color.White;

                    PeColor.GraphBackground = Color.Black;

                    PeColor.GraphForeground = Color.DarkGray;

                    PeString.YAxisLabel = "Process Variable / Setpoint";
                    PeGrid.WorkingAxis = 1;
                    PeString.YAxisLabel = "Manipulated Variable";

                    PeGrid.LineControl = GridLineControl.Both;
                    PeGrid.Style = GridStyle.Dot;
                }
                // The buffers must hold every draworder entry times Points, while
                // CreateNormalizedData sizes them by the RawTags count, so they are resized here
                // when the two differ.
                int newPoints = 0;
                for (int i = 0; i < draworder.Length; i++)
                {
                    newPoints += draworder[i].Length * Points;
                }
                if (newPoints > 0)
                {
                    if (graphdata.Length != newPoints)
                        graphdata = new float[newPoints];
                    if (graphTimes.Length != newPoints)
                        graphTimes = new double[newPoints];
                }

                int r = 0;
                int rsubset = 0;
                int highlighted = -1;
                for (int wa = 0; wa < draworder.Length; wa++)
                {
                    PeGrid.WorkingAxis = wa;
                    PeGrid.Option.ShowYAxis = ShowAxis.AxisLabels;
                    for (int i = 0; i < draworder[wa].Length; i++)
                    {
                        int j = draworder[wa][i];
                        if (j != -1)
                        {
                            // Subset r occupies graphdata and graphTimes from r*Points;
                            // placeholder entries (-1) are filled with null values so later
                            // subsets keep their slots.
                            normalizedData[j].CopyTo(graphdata, r * Points);
                            nTimes[j].CopyTo(graphTimes, r * Points);
                            if (dStyle == DisplayStyles.LPData) PeGrid.Option.ShowYAxis = ShowAxis.All;
                            // Line width follows flashAmount: 1 is the resting ExtraThick, 2
                            // Medium, 3 ExtraThin, 4 Thick and 5 ExtraExtraThick, so a trace
                            // stepping through the levels visibly pulses.
                            if (flashAmount[j] == 2)
                                PePlot.SubsetLineTypes[r] = LineType.MediumSolid;
                            else
                                if (flashAmount[j] == 3)
                                    PePlot.SubsetLineTypes[r] = LineType.ExtraThinSolid;
                                else
                                    if (flashAmount[j] == 4)
                                        PePlot.SubsetLineTypes[r] = LineType.ThickSolid;
                                    else
                                        if (flashAmount[j] == 5)
                                            PePlot.SubsetLineTypes[r] = LineType.ExtraExtraThickSolid;
                                        else
                                            PePlot.SubsetLineTypes[r] = LineType.ExtraThickSolid;
                        }
                        else
                        {
                            nullData.CopyTo(graphdata, r * Points);
                            nullTimes.CopyTo(graphTimes, r * Points);
                        }
                        // Subsets are listed by their subset index r in axis order, skipping the
                        // highlighted one, which is appended after the loop.
                        if (dStyle != DisplayStyles.LPData)
                        {
                            if (j != currentlyHighlighted)
                            {
                                PeData.RandomSubsetsToGraph[rsubset] = r;
                                rsubset++;
                            }
                            else if (j != -1) highlighted = r;
                        }
                        r++;
                    }
                }
                // Listing the highlighted trace last puts it on top of the others.
                if (highlighted != -1 && dStyle!= DisplayStyles.LPData)
                {
                    PeData.RandomSubsetsToGraph[rsubset] = highlighted;
                }
                PeGrid.WorkingAxis = 0;
                try
                {
                    // These property ids write the whole buffers in one call; r*Points covers
                    // every subset, placeholders included.
                    Api.PEvsetW(PeSpecial.HObject, YDATA_PROPERTY, graphdata, r * Points);
                    Api.PEvsetW(PeSpecial.HObject, XDATA_PROPERTY, graphTimes, r * Points);
                }
                catch (Exception)
                {
                }
                // The map depends on the axis layout after the reset, so it is rebuilt only
                // afterwards.
                PeFunction.ReinitializeResetImage();
                if (newMapRequired) make_HighlightMap();
            }
        }


        #endregion
    }
}
