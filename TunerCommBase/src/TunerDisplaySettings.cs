/*
 * Holds the colors, line styles, grid and legend choices for two sets of charts, the opc fields
 * and the fit fields, with defaults set by the field initializers. CopyInto pushes the chart
 * settings onto an instance that already exists, while Clone returns a new instance with its own
 * copy of every field.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace TunerCommBase
{
    using Gigasoft.ProEssentials.Enums;
    public class TunerDisplaySettings
    {
        #region Opc Tab Properties

        /// <summary>
        /// Colors of the three opc traces, then the chart foreground, background and text; the
        /// defaults draw light traces on a black background.
        /// </summary>
        public Color opcPV = Color.Lime;
        public Color opcSP = Color.Red;
        public Color opcCO = Color.Yellow;
        public Color opcFore = Color.Gray;
        public Color opcBack = Color.Black;
        public Color opcText = Color.White;

        /// <summary>
        /// Line styles for the same three traces, matched by name to the colors above.
        /// </summary>
        public LineType opcPVLine = LineType.ExtraThickSolid;
        public LineType opcSPLine = LineType.ExtraThickSolid;
        public LineType opcCOLine = LineType.ExtraThickSolid;

        public GridLineControl opcGrid = GridLineControl.None;
        public GridStyle opcGridStyle = GridStyle.Dash;
        public bool opcDispLegend = false;

        #endregion

        #region Fit Tab Properties

        /// <summary>
        /// Fit chart colors: the data trace, the highlighted model, unselected models, the chart
        /// frame and text, and the bar color.
        /// </summary>
        public Color fitDataColor = Color.White;
        public Color fitHighModelColor = Color.Yellow;
        public Color fitUnSelectedModelColor = Color.Gray;
        public Color fitForeColor = Color.Gray;
        public Color fitBackColor = Color.Black;
        public Color fitTextColor = Color.White;
        public Color fitBarColor = Color.Lime;

        public LineType fitDataLine = LineType.ExtraThickSolid;
        public LineType fitHighModelLine = LineType.MediumSolid;
        public LineType fitUnSelectedModelLine = LineType.MediumSolid;

        public GridLineControl fitGridLineControl = GridLineControl.None;
        public GridStyle fitGridStyle = GridStyle.Dash;

        #endregion

        /// <summary>
        ///   Compact Trend Properties
        /// </summary>
        public Color fitSPColor = Color.Red;
        /// <summary>
        /// The fit chart setpoint trace starts switched off, so fitSPColor has no visible effect
        /// until this is set to true.
        /// </summary>
        public bool fitDisplaySP = false;


        /// <summary>
        /// File location.
        /// </summary>
        public String LFileLocation = "";


        /// <summary>
        /// Overwrites the target's opc and fit chart fields with this instance's values.
        /// fitSPColor, fitDisplaySP and LFileLocation are not assigned, so the target keeps its own
        /// values for them. A null target throws NullReferenceException at the first assignment.
        /// </summary>
        public void CopyInto(TunerDisplaySettings ThisObject)
        {
            ThisObject.opcPV = this.opcPV;
            ThisObject.opcSP = this.opcSP;
            ThisObject.opcCO = this.opcCO;
            ThisObject.opcFore = this.opcFore;
            ThisObject.opcBack = this.opcBack;
            ThisObject.opcText = this.opcText;
            ThisObject.opcGrid = this.opcGrid;
            ThisObject.opcGridStyle = this.opcGridStyle;
            ThisObject.opcPVLine = this.opcPVLine;
            ThisObject.opcSPLine = this.opcSPLine;
            ThisObject.opcCOLine = this.opcCOLine;
            ThisObject.opcDispLegend = this.opcDispLegend;
            ThisObject.fitDataColor = this.fitDataColor;
            ThisObject.fitHighModelColor = this.fitHighModelColor;
            ThisObject.fitUnSelectedModelColor = this.fitUnSelectedModelColor;
            ThisObject.fitForeColor = this.fitForeColor;
            ThisObject.fitBackColor = this.fitBackColor;
            ThisObject.fitTextColor = this.fitTextColor;
            ThisObject.fitBarColor = this.fitBarColor;
            ThisObject.fitDataLine = this.fitDataLine;
            ThisObject.fitHighModelLine = this.fitHighModelLine;
            ThisObject.fitUnSelectedModelLine = this.fitUnSelectedModelLine;
            ThisObject.fitGridLineControl = this.fitGridLineControl;
            ThisObject.fitGridStyle = this.fitGridStyle;
        }

        public TunerDisplaySettings Clone()
        {
            // MemberwiseClone copies every field, including the three that CopyInto skips. All
            // fields are Color or enum values or a string, so later changes to the copy's fields
            // do not reach this instance.
            return (TunerDisplaySettings)this.MemberwiseClone();
        }


    }
}
