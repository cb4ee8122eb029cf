/*
 * Lets the user pick colors, line styles, grid styles, legend visibility and a trend update speed
 * for two charts, a live-data trend and a model-fit trend, and previews each choice on a sample
 * chart. The panel's state lives in its controls: each color is only the BackColor of its button
 * and each style is a combo SelectedIndex. ReadFromSettings applies defaults and then overrides
 * them from the attributes of a TrendOptions element in the Settings document, and WriteToSettings
 * rewrites those attributes from the controls. Every color pick, combo or checkbox change and
 * panel Paint calls DrawPesgoExample, which rebuilds a ProEssentials Pesgo chart from fixed sample
 * arrays and the current control values. Until Settings is assigned, reading applies only defaults
 * and writing does nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials;
using TunerCommBase;

namespace AdminToolBase
{
    public partial class TrendOptionsPanel : UserControl, IXML
    {
        /// <summary>
        /// Maps a line-style combo index to a chart LineType, and the order must match the labels
        /// added in the constructor. The combos get only seven labels, so only entries 0 to 6 can
        /// be selected; Bevel2 sits at 5 and Pipe2 at 6.
        /// </summary>
        private Gigasoft.ProEssentials.Enums.LineType[] IndexToLineType = new Gigasoft.ProEssentials.Enums.LineType[] {Gigasoft.ProEssentials.Enums.LineType.Solid,Gigasoft.ProEssentials.Enums.LineType.Dash,Gigasoft.ProEssentials.Enums.LineType.Dot,Gigasoft.ProEssentials.Enums.LineType.DashDot,Gigasoft.ProEssentials.Enums.LineType.DashDotDot,Gigasoft.ProEssentials.Enums.LineType.Bevel2,Gigasoft.ProEssentials.Enums.LineType.Pipe2,Gigasoft.ProEssentials.Enums.LineType.Bevel3,Gigasoft.ProEssentials.Enums.LineType.Pipe3,Gigasoft.ProEssentials.Enums.LineType.NoLine};
        /// <summary>
        /// Reverse of IndexToLineType, filled in the constructor, so ReadFromSettings can turn a
        /// default LineType into a combo index. Values are boxed ints and must be cast back with
        /// (int).
        /// </summary>
        private System.Collections.Hashtable LineTypeToIndex = new System.Collections.Hashtable();

        /// <summary>
        /// Sample time axis for the preview charts, stepping by 0.15 per point. It must hold at
        /// least myCOArray.Length values, because DrawPesgoExample indexes it with that count.
        /// </summary>
        private double[] myTimeArray = new double[] { 2.7166667, 2.8666667, 3.0166667, 3.1666667, 3.3166667, 3.4666667, 3.6166667, 3.7666667, 3.9166667, 4.0666667, 4.2166667, 4.3666667, 4.5166667, 4.6666667, 4.8166667, 4.9666667, 5.1166667, 5.2666667, 5.4166667, 5.5666667, 5.7166667, 5.8666667, 6.0166667, 6.1666667, 6.3166667, 6.4666667, 6.6166667, 6.7666667, 6.9166667, 7.0666667, 7.2166667, 7.3666667, 7.5166667, 7.6666667, 7.8166667, 7.9666667, 8.1166667, 8.2666667, 8.4166667, 8.5666667, 8.7166667, 8.8666667, 9.0166667, 9.1666667, 9.3166667, 9.4666667, 9.6166667, 9.7666667, 9.9166667, 10.066667, 10.216667, 10.366667, 10.516667, 10.666667, 10.816667, 10.966667, 11.116667, 11.266667, 11.416667, 11.566667, 11.716667, 11.866667, 12.016667, 12.166667, 12.316667, 12.466667, 12.616667, 12.766667, 12.916667, 13.066667, 13.216667, 13.366667, 13.516667, 13.666667, 13.816667, 13.966667, 14.116667, 14.266667, 14.416667, 14.566667, 14.716667, 14.866667, 15.016667, 15.166667, 15.316667, 15.466667, 15.616667, 15.766667, 15.916667, 16.066667, 16.216667, 16.366667, 16.516667, 16.666667, 16.816667, 16.966667, 17.116667, 17.266667, 17.416667, 17.566667, 17.716667, 17.866667, 18.016667, 18.166667, 18.316667, 18.466667, 18.616667, 18.766667, 18.916667, 19.066667, 19.216667, 19.366667, 19.516667, 19.666667, 19.816667, 19.966667, 20.116667, 20.266667, 20.416667, 20.566667, 20.716667, 20.866667, 21.016667, 21.166667, 21.316667, 21.466667, 21.616667, 21.766667, 21.916667, 22.066667, 22.216667, 22.366667, 22.516667, 22.666667, 22.816667, 22.966667, 23.116667, 23.266667, 23.416667, 23.566667, 23.716667, 23.866667, 24.016667, 24.166667, 24.316667, 24.466667, 24.616667, 24.766667, 24.916667, 25.066667, 25.216667, 25.366667, 25.516667, 25.666667, 25.816667, 25.966667, 26.116667, 26.266667, 26.416667, 26.566667, 26.716667, 26.866667, 27.016667, 27.166667, 27.316667, 27.466667, 27.616667, 27.766667, 27.916667, 28.066667, 28.216667 };
        /// <summary>
        /// Sample controller-output values, plotted on the lower axis. Their count sets
        /// PeData.Points for both previews.
        /// </summary>
        private double[] myCOArray = new double[] { 39.1, 38.9, 38.9, 38.9, 39, 39.1, 39, 39.2, 39.2, 39.1, 38.9, 33, 33, 32.6, 32.5, 32.4, 32.7, 33.1, 33.7, 34.5, 35.3, 36.3, 37, 37.8, 38.3, 38.8, 39.1, 39, 39, 38.4, 38.4, 37.8, 37.1, 36.5, 35.9, 35.3, 34.8, 34.8, 34.4, 34.6, 34.3, 34.7, 35.1, 35.2, 35.7, 36.4, 36.3, 36.5, 37, 37.1, 37.1, 37.6, 37.4, 37.3, 36.9, 36.7, 36.7, 36.3, 36, 35.6, 35.5, 35.2, 35.1, 35, 34.9, 35.1, 35.2, 35.8, 35.9, 35.9, 36, 36.3, 36.5, 36.8, 36.7, 36.9, 36.9, 36.8, 36.9, 36.5, 36.5, 36.3, 36, 36, 35.7, 35.5, 35.6, 35.2, 35.2, 35.4, 41.2, 41.7, 41.9, 41.9, 42.4, 42.5, 42.2, 41.7, 41.2, 40.6, 39.8, 39.2, 38.5, 37.6, 37.2, 36.6, 36.6, 36.4, 36.6, 36.7, 37, 37.6, 38.1, 38.6, 39.1, 39.6, 40.1, 40.1, 40.2, 40.3, 40.4, 40.4, 40.3, 39.8, 39.6, 39.3, 38.7, 38.7, 38.4, 38, 38, 38, 38.2, 38.2, 38.1, 38.4, 38.7, 38.8, 39, 39.4, 39.2, 39.3, 39.8, 39.7, 39.5, 39.4, 39.4, 39.4, 39.6, 39.3, 39.2, 39.2, 38.9, 39, 38.8, 38.8, 38.5, 38.4, 38.9, 38.8, 38.6, 38.6, 38.7, 38.9, 38.8, 38.9, 38.8, 38.8, 38.8, 39, 38.8 };
        private double[] myPVArray = new double[] { 140, 140, 140, 140, 140, 140, 140, 140.1, 140.1, 140, 140, 140, 140.1, 140, 140.1, 140.1, 140.3, 140.5, 140.7, 141, 141.3, 141.7, 141.9, 142.2, 142.3, 142.5, 142.6, 142.5, 142.5, 142.3, 142.3, 142.1, 141.8, 141.7, 141.5, 141.3, 141.2, 141.2, 141.1, 141.2, 141.1, 141.3, 141.4, 141.5, 141.7, 141.9, 141.9, 142, 142.1, 142.2, 142.1, 142.3, 142.2, 142.2, 142, 142, 142, 141.9, 141.8, 141.6, 141.6, 141.5, 141.5, 141.5, 141.5, 141.6, 141.6, 141.8, 141.9, 141.9, 141.9, 142, 142.1, 142.2, 142.1, 142.2, 142.2, 142.2, 142.2, 142, 142, 142, 141.9, 141.9, 141.8, 141.7, 141.8, 141.6, 141.7, 141.7, 141.7, 141.8, 141.8, 141.7, 141.8, 141.8, 141.6, 141.4, 141.2, 140.9, 140.6, 140.4, 140.2, 139.9, 139.8, 139.6, 139.6, 139.5, 139.6, 139.6, 139.8, 140, 140.1, 140.3, 140.5, 140.6, 140.7, 140.7, 140.7, 140.7, 140.7, 140.7, 140.6, 140.5, 140.4, 140.3, 140, 140.1, 140, 139.8, 139.8, 139.8, 139.9, 139.9, 139.9, 140, 140.1, 140.1, 140.2, 140.3, 140.2, 140.2, 140.4, 140.3, 140.3, 140.2, 140.2, 140.2, 140.3, 140.2, 140.1, 140.1, 140, 140.1, 140, 140, 139.9, 139.8, 140, 140, 139.9, 139.9, 140, 140, 140, 140, 140, 140, 140, 140.1, 140 };
        /// <summary>
        /// Sample set point, which steps from 140 to 142 and back to 140 so the preview shows
        /// set-point changes.
        /// </summary>
        private double[] mySPArray = new double[] { 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 142, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140, 140 };
        /// <summary>
        /// Time stamps for the first sample model fit, plotted as subset 0 of the model-fit
        /// preview. Its first and last values, 10.217 and 23.567, also place the two window bars.
        /// </summary>
        private double[] myFit1Array_Time = new double[] { 10.217, 10.367, 10.517, 10.667, 10.817, 10.967, 11.117, 11.267, 11.417, 11.567, 11.717, 11.867, 12.017, 12.167, 12.317, 12.467, 12.617, 12.767, 12.917, 13.067, 13.217, 13.367, 13.517, 13.667, 13.817, 13.967, 14.117, 14.267, 14.417, 14.567, 14.717, 14.867, 15.017, 15.167, 15.317, 15.467, 15.617, 15.767, 15.917, 16.067, 16.217, 16.367, 16.517, 16.667, 16.817, 16.967, 17.117, 17.267, 17.417, 17.567, 17.717, 17.867, 18.017, 18.167, 18.317, 18.467, 18.617, 18.767, 18.917, 19.067, 19.217, 19.367, 19.517, 19.667, 19.817, 19.967, 20.117, 20.267, 20.417, 20.567, 20.717, 20.867, 21.017, 21.167, 21.317, 21.467, 21.617, 21.767, 21.917, 22.067, 22.217, 22.367, 22.517, 22.667, 22.817, 22.967, 23.117, 23.267, 23.417, 23.567 };
        private double[] myFit1Array_Fit = new double[] { 142.144, 142.108, 142.064, 142.008, 141.938, 141.867, 141.802, 141.734, 141.66, 141.596, 141.553, 141.533, 141.529, 141.536, 141.56, 141.606, 141.67, 141.741, 141.817, 141.894, 141.97, 142.037, 142.091, 142.122, 142.126, 142.117, 142.105, 142.083, 142.049, 142.002, 141.949, 141.896, 141.844, 141.796, 141.755, 141.726, 141.714, 141.713, 141.724, 141.747, 141.775, 141.815, 141.86, 141.908, 141.962, 142.01, 141.932, 141.653, 141.301, 140.974, 140.671, 140.382, 140.118, 139.9, 139.739, 139.633, 139.581, 139.582, 139.629, 139.721, 139.849, 140.001, 140.165, 140.324, 140.47, 140.594, 140.693, 140.757, 140.78, 140.765, 140.716, 140.637, 140.534, 140.418, 140.305, 140.198, 140.094, 139.998, 139.915, 139.855, 139.822, 139.812, 139.829, 139.871, 139.921, 139.984, 140.059, 140.131, 140.192, 140.239 };
        /// <summary>
        /// Time stamps for the second sample model fit, plotted as subset 1 of the model-fit
        /// preview. These run earlier than the first fit and overlap it.
        /// </summary>
        private double[] myFit2Array_Time = new double[] { 3.467, 3.617, 3.767, 3.917, 4.067, 4.217, 4.367, 4.517, 4.667, 4.817, 4.967, 5.117, 5.267, 5.417, 5.567, 5.717, 5.867, 6.017, 6.167, 6.317, 6.467, 6.617, 6.767, 6.917, 7.067, 7.217, 7.367, 7.517, 7.667, 7.817, 7.967, 8.117, 8.267, 8.417, 8.567, 8.717, 8.867, 9.017, 9.167, 9.317, 9.467, 9.617, 9.767, 9.917, 10.067, 10.217, 10.367, 10.517, 10.667, 10.817, 10.967, 11.117, 11.267, 11.417, 11.567, 11.717, 11.867, 12.017, 12.167, 12.317, 12.467 };
        private double[] myFit2Array_Fit = new double[] { 139.962, 139.955, 139.951, 139.952, 139.951, 139.944, 139.931, 139.92, 139.906, 139.887, 139.874, 139.894, 140.146, 140.567, 140.959, 141.327, 141.665, 141.962, 142.201, 142.374, 142.477, 142.508, 142.472, 142.377, 142.236, 142.065, 141.875, 141.676, 141.49, 141.328, 141.205, 141.115, 141.056, 141.052, 141.098, 141.183, 141.304, 141.452, 141.605, 141.759, 141.902, 142.033, 142.143, 142.215, 142.261, 142.277, 142.248, 142.201, 142.151, 142.081, 142, 141.925, 141.855, 141.774, 141.692, 141.631, 141.594, 141.582, 141.581, 141.594, 141.631 };

        /// <summary>
        /// Backing field for SharedInfo. Nothing in this panel reads it.
        /// </summary>
        private GlobalInfo sharedInfo;
        public GlobalInfo SharedInfo
        {
            get
            {
                return sharedInfo;
            }
            set
            {
                sharedInfo = value;
            }
        }

        /// <summary>
        /// Fills the combos before any selection is made, because ReadFromSettings sets
        /// SelectedIndex on each one and an index beyond the item count would throw.
        /// </summary>
        public TrendOptionsPanel()
        {
            InitializeComponent();



            // Builds the reverse lookup, so index i maps back from IndexToLineType[i]; a repeated
            // LineType in the table would make Add throw.
            for (int i = 0; i < IndexToLineType.Length; i++)
            {
                LineTypeToIndex.Add(IndexToLineType[i], i);
            }

            // Display labels for line-style indices 0 to 6, in the same order as the first seven
            // IndexToLineType entries.
            string[] LineStyleStrings = new string[] { "Thin-Line", "Dash", "Dot", "Dash-Dot", "Dash-Dot-Dot", "2P-Line", "3P-Line" };
            // These five combos share the same labels and index mapping, and the index each one
            // holds is what the settings store.
            ComboBox[] LineStyleComboBoxes = new ComboBox[] { cmbOPCCOLineType, cmbOPCPVLineType, cmbOPCSPLineType, cmbFitHModelLineType, cmbFitOModelsLineType };

            foreach (ComboBox cmb in LineStyleComboBoxes)
            {
                cmb.Items.AddRange(LineStyleStrings);
            }

            // The grid combos list enum names, and DrawPesgoExample casts the selected index
            // straight back to the enum. Enum.GetNames returns names sorted by value, so the cast
            // is right only while the values run 0, 1, 2 and so on. This combo lists GridStyle
            // names and the one named GridStyle lists GridLineControl names.
            cmbOPCGridLineType.Items.AddRange(Enum.GetNames(typeof(GridStyle)));
            cmbOPCGridStyle.Items.AddRange(Enum.GetNames(typeof(GridLineControl)));

            cmbFitGridStyle.Items.AddRange(Enum.GetNames(typeof(GridLineControl)));
            cmbFitGridLineType.Items.AddRange(Enum.GetNames(typeof(GridStyle)));


            // At construction the settings field is still null, so this call only applies the
            // defaults.
            ReadFromSettings();

            
            // If the control is not yet Visible this returns at once, and the Paint handler draws
            // the previews later.
            DrawPesgoExample(pesgo_Collect, false);
            DrawPesgoExample(pesgo_ModelFit, true);

        }


        #region IXML Members

        /// <summary>
        /// Document that holds the settings. It is set only through the Settings property, which
        /// also keeps sBody in step.
        /// </summary>
        private XmlDocument settings;
        /// <summary>
        /// First Settings element of the document, and the parent that WriteToSettings uses when it
        /// has to create a TrendOptions element.
        /// </summary>
        private XmlNode sBody;

        public XmlDocument Settings
        {
            get
            {
                return settings;
            }
            set
            {
                // Assigning a new document recomputes sBody. If the document has no Settings
                // element, the list indexer returns null and sBody stays null.
                settings = value;
                if (settings == null) sBody = null;
                else sBody = settings.GetElementsByTagName("Settings")[0];
            }
        }

        /// <summary>
        /// Optional loop naming data for the preview labels. When it is null, DrawPesgoExample
        /// falls back to generic captions such as "Process Variable".
        /// </summary>
        private MFGInfo _info;
        public MFGInfo myMFGInfo
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
            }
        }

        /// <summary>
        /// Stores every panel setting as a string attribute on the first TrendOptions element,
        /// creating that element under sBody when none exists. Colors are written as ARGB ints,
        /// combos as selected indices and checkboxes as "True" or "False". These are the forms
        /// ReadFromSettings parses back.
        /// </summary>
        public void WriteToSettings()
        {
            if (settings != null)
            {
                XmlNode xmlnode = null;
                // The XmlNodeList indexer gives null for a missing element, so the null check
                // below is what handles a first save.
                try { xmlnode = settings.GetElementsByTagName("TrendOptions")[0]; }
                catch {}

                if (xmlnode == null)
                {
                    xmlnode = settings.CreateNode(XmlNodeType.Element, "TrendOptions", "");
                    // Needs sBody, so when TrendOptions is absent the document must have a
                    // Settings element.
                    sBody.AppendChild(xmlnode);
                }

                // Clears the old attributes so each save writes the full current set and keeps no
                // stale names.
                xmlnode.Attributes.RemoveAll();

                // Stored as the raw slider position from 1 to 50, not as seconds. The caption
                // converts it at 0.2 s per step.
                CreateAttribute(xmlnode, "OPCTrendUpdateMultiplier", trackBar1.Value.ToString());

                // ToArgb packs alpha, red, green and blue into one signed int, which
                // Color.FromArgb(int) turns back into the same color on read. A named color such
                // as Lime comes back as a plain ARGB color.
                CreateAttribute(xmlnode, "opcPVColor", btnOPCPVColor.BackColor.ToArgb().ToString());
                CreateAttribute(xmlnode, "opcSPColor", btnOPCSPColor.BackColor.ToArgb().ToString());
                CreateAttribute(xmlnode, "opcCOColor", btnOPCCOColor.BackColor.ToArgb().ToString());
                CreateAttribute(xmlnode, "fitHighModelColor", btnFitHModel.BackColor.ToArgb().ToString());
                CreateAttribute(xmlnode, "fitUnSelectedModelColor", btnFitOModels.BackColor.ToArgb().ToString());
                CreateAttribute(xmlnode, "fitWindowBarColor", btn_WindowBarColors.BackColor.ToArgb().ToString());

                // Saves the combo index, not the LineType value. IndexToLineType converts it again
                // when drawing, so the two must keep the same order.
                CreateAttribute(xmlnode, "opcPVLine", cmbOPCPVLineType.SelectedIndex.ToString());
                CreateAttribute(xmlnode, "opcSPLine", cmbOPCSPLineType.SelectedIndex.ToString());
                CreateAttribute(xmlnode, "opcCOLine", cmbOPCCOLineType.SelectedIndex.ToString());
                CreateAttribute(xmlnode, "fitHighModelLine", cmbFitHModelLineType.SelectedIndex.ToString());
                CreateAttribute(xmlnode, "fitUnSelectedModelLine", cmbFitOModelsLineType.SelectedIndex.ToString());
                
                CreateAttribute(xmlnode, "opcForeColor", btnOPCForeColor.BackColor.ToArgb().ToString());
                CreateAttribute(xmlnode, "opcBackColor", btnOPCBackColor.BackColor.ToArgb().ToString());
                CreateAttribute(xmlnode, "opcTextColor", btnOPCTextColor.BackColor.ToArgb().ToString());
                // opcGrid/fitGrid hold the GridLineControl and opcGridStyle/fitGridStyle the
                // GridStyle, as ConfigData reads them.
                CreateAttribute(xmlnode, "opcGrid", cmbOPCGridStyle.SelectedIndex.ToString());
                CreateAttribute(xmlnode, "opcGridStyle", cmbOPCGridLineType.SelectedIndex.ToString());
                // bool.ToString gives "True" or "False", which Convert.ToBoolean accepts on read.
                CreateAttribute(xmlnode, "opcDispLegend", chkOPCDisplayLegend.Checked.ToString());

                CreateAttribute(xmlnode, "fitForeColor", btnFitForeColor.BackColor.ToArgb().ToString());
                CreateAttribute(xmlnode, "fitBackColor", btnFitBackColor.BackColor.ToArgb().ToString());
                CreateAttribute(xmlnode, "fitTextColor", btnFitTextColor.BackColor.ToArgb().ToString());
                CreateAttribute(xmlnode, "fitGrid", cmbFitGridStyle.SelectedIndex.ToString());
                CreateAttribute(xmlnode, "fitGridStyle", cmbFitGridLineType.SelectedIndex.ToString());
                CreateAttribute(xmlnode, "fitDispLegend", chkFitDisplayLegend.Checked.ToString());   
            }
        }

        /// <summary>
        /// Creates the attribute from the settings document so it belongs to that document,
        /// attaches it, then sets its value. Callers must have checked that settings is non-null.
        /// </summary>
        private void CreateAttribute(XmlNode onThisNode, string WithThisName, string AndThisValue)
        {
            XmlAttribute xmlattr = settings.CreateAttribute(WithThisName);
            onThisNode.Attributes.Append(xmlattr);
            xmlattr.Value = AndThisValue;
        }

        /// <summary>
        /// Always applies the defaults first, so any attribute that is missing or never reached
        /// keeps its default value. The attributes are then applied in document order. One bad
        /// value, such as a non-number, a combo index past the item count or a slider value outside
        /// 1 to 50, throws into the empty catch. That stops the loop, so later attributes and the
        /// caption update are skipped. A missing TrendOptions element ends up in the same catch
        /// with only the defaults set.
        /// </summary>
        public void ReadFromSettings()
        {
            //Setup defaults
            btnOPCPVColor.BackColor = Color.Lime;
            btnOPCSPColor.BackColor = Color.Red;
            btnOPCCOColor.BackColor = Color.Yellow;
            btnFitHModel.BackColor = Color.Yellow;
            btnFitOModels.BackColor = Color.LightGray;
            btn_WindowBarColors.BackColor = Color.Lime;

            // The lookup gives index 5 for Bevel2, which selects the "2P-Line" label. Setting
            // SelectedIndex raises SelectedIndexChanged, which redraws the previews.
            cmbOPCPVLineType.SelectedIndex = (int)LineTypeToIndex[Gigasoft.ProEssentials.Enums.LineType.Bevel2];
            cmbOPCSPLineType.SelectedIndex = (int)LineTypeToIndex[Gigasoft.ProEssentials.Enums.LineType.Bevel2];
            cmbOPCCOLineType.SelectedIndex = (int)LineTypeToIndex[Gigasoft.ProEssentials.Enums.LineType.Bevel2];
            // Pipe2 maps to index 6, the "3P-Line" label.
            cmbFitHModelLineType.SelectedIndex = (int)LineTypeToIndex[Gigasoft.ProEssentials.Enums.LineType.Pipe2];
            cmbFitOModelsLineType.SelectedIndex = (int)LineTypeToIndex[Gigasoft.ProEssentials.Enums.LineType.Pipe2];


            btnOPCForeColor.BackColor = Color.Black;
            btnOPCBackColor.BackColor = Color.Gray;
            btnOPCTextColor.BackColor = Color.White;
            // Index 3 selects the fourth enum name in value order, because each grid combo lists
            // names from Enum.GetNames.
            cmbOPCGridLineType.SelectedIndex = 3;
            cmbOPCGridStyle.SelectedIndex = 3; 
            chkOPCDisplayLegend.Checked = false;

            btnFitForeColor.BackColor = Color.Black;
            btnFitBackColor.BackColor = Color.Gray;
            btnFitTextColor.BackColor = Color.White;
            cmbFitGridLineType.SelectedIndex = 3;
            cmbFitGridStyle.SelectedIndex = 3; 
            chkFitDisplayLegend.Checked = false;

            // The slider accepts 1 to 50, so 1 is its fastest setting, 0.2 s.
            trackBar1.Value = 1;

            if (settings != null)
            {
                try
                {
                    // If no TrendOptions element exists, xmlnode is null and the next line throws
                    // into the catch below.
                    XmlNode xmlnode = settings.GetElementsByTagName("TrendOptions")[0];
                    // The switch matches attribute names case-sensitively, and unknown attributes
                    // are skipped. If a name appears twice, the later value wins.
                    foreach (XmlAttribute xmlAttr in xmlnode.Attributes)
                    {
                        switch (xmlAttr.Name)
                        {
                            case "OPCTrendUpdateMultiplier":
                                // Assigning a value outside Minimum 1 to Maximum 50 throws and
                                // ends the loop.
                                trackBar1.Value = Convert.ToInt32(xmlAttr.Value);
                                break;
                            case "opcPVColor":
                                // Parses the signed ARGB int that WriteToSettings stored.
                                btnOPCPVColor.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "opcSPColor":
                                btnOPCSPColor.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "opcCOColor":
                                btnOPCCOColor.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "fitHighModelColor":
                                btnFitHModel.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "fitUnSelectedModelColor":
                                btnFitOModels.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "opcPVLine":
                                // Must be 0 to 6, the combo's item range. Larger values throw and
                                // end the loop.
                                cmbOPCPVLineType.SelectedIndex = Convert.ToInt32(xmlAttr.Value);
                                break;
                            case "opcSPLine":
                                cmbOPCSPLineType.SelectedIndex = Convert.ToInt32(xmlAttr.Value);
                                break;
                            case "opcCOLine":
                                cmbOPCCOLineType.SelectedIndex = Convert.ToInt32(xmlAttr.Value);
                                break;
                            case "fitHighModelLine":
                                cmbFitHModelLineType.SelectedIndex = Convert.ToInt32(xmlAttr.Value);
                                break;
                            case "fitUnSelectedModelLine":
                                cmbFitOModelsLineType.SelectedIndex = Convert.ToInt32(xmlAttr.Value);
                                break;
                            case "fitWindowBarColor":
                                btn_WindowBarColors.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "opcForeColor":
                                btnOPCForeColor.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "opcBackColor":
                                btnOPCBackColor.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "opcTextColor":
                                btnOPCTextColor.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "opcGrid":
                                cmbOPCGridStyle.SelectedIndex = Convert.ToInt32(xmlAttr.Value);
                                break;
                            case "opcGridStyle":
                                cmbOPCGridLineType.SelectedIndex = Convert.ToInt32(xmlAttr.Value);
                                break;
                            case "opcDispLegend":
                                // Accepts "True" or "False" in any letter case. Other text throws
                                // and ends the loop.
                                chkOPCDisplayLegend.Checked = Convert.ToBoolean(xmlAttr.Value);
                                break;
                            case "fitForeColor":
                                btnFitForeColor.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "fitBackColor":
                                btnFitBackColor.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "fitTextColor":
                                btnFitTextColor.BackColor = Color.FromArgb(Convert.ToInt32(xmlAttr.Value));
                                break;
                            case "fitGrid":
                                cmbFitGridStyle.SelectedIndex = Convert.ToInt32(xmlAttr.Value);
                                break;
                            case "fitGridStyle":
                                cmbFitGridLineType.SelectedIndex = Convert.ToInt32(xmlAttr.Value);
                                break;
                            case "fitDispLegend":
                                chkFitDisplayLegend.Checked = Convert.ToBoolean(xmlAttr.Value);
                                break;
                        }
                    }

                    // The slider's ValueChanged also rebuilds the caption; this covers a value that
                    // did not change.
                    double dblSpeed = 0;
                    // Example: a slider value of 25 gives 25 × 0.2 = 5 seconds in the caption.
                    dblSpeed = Convert.ToDouble(trackBar1.Value) * .200;
                    gb_Speed.Text = "Set Fastest Trend Update Speed (" + dblSpeed.ToString() + " sec)";
                }
                catch { }
            }
        }

        #endregion
        
        /// <summary>
        /// Shared click handler for every color button, so the button's BackColor is itself the
        /// stored setting. On Cancel the dialog keeps the color preloaded from the button, so the
        /// assignment leaves the button as it was.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            colorDialog1.Color = btn.BackColor;
            colorDialog1.ShowDialog();
            btn.BackColor = colorDialog1.Color;

            // A color can feed both charts, since the PV, SP and CO colors appear on both. That is
            // why both previews are redrawn.
            DrawPesgoExample(pesgo_Collect, false);
            DrawPesgoExample(pesgo_ModelFit, true);
        }

        /// <summary>
        /// Keeps the group caption in seconds in step with the slider: each step is 0.2 s, so 1
        /// shows 0.2 and 50 shows 10.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            double dblSpeed = 0;
            dblSpeed = Convert.ToDouble(trackBar1.Value) * .200;
            gb_Speed.Text = "Set Fastest Trend Update Speed (" + dblSpeed.ToString() + " sec)";
        }

        /// <summary>
        /// Redraws both previews on every paint of the panel. This also covers previews skipped
        /// while the control was not Visible.
        /// </summary>
        private void TrendOptionsPanel_Paint(object sender, PaintEventArgs e)
        {
            // Makes the slider background match its group box, which may not share the system
            // Control color.
            trackBar1.BackColor = gb_Speed.BackColor;
            DrawPesgoExample(pesgo_Collect, false);
            DrawPesgoExample(pesgo_ModelFit, true);

        }

        /// <summary>
        /// Rebuilds one Pesgo preview from the sample arrays and the current control values. With
        /// mFit set, it draws five subsets: 0 is fit 1 (highlighted model), 1 is fit 2 (other
        /// models), 2 is PV, 3 is SP and 4 is CO. Otherwise it draws three subsets: PV, SP and CO.
        /// The colors, line-type and label slot indices below must follow this subset order.
        /// </summary>
        private void DrawPesgoExample(Pesgo _pesgo, bool mFit)
        {
            // Skips all work while hidden. The Paint handler triggers the redraw once the panel
            // shows.
            if (!this.Visible) return;

            _pesgo.PeConfigure.PrepareImages = true;
            _pesgo.PeData.Subsets = mFit?5:3;
            // Points is the full sample length. The two fit subsets fill only as many points as
            // their own arrays hold.
            _pesgo.PeData.Points = myCOArray.Length;



            if (mFit)
            {    
                for (int i = 0; i < myFit1Array_Time.Length; i++)
                {
                    _pesgo.PeData.X[0, i] = (float)myFit1Array_Time[i];
                    _pesgo.PeData.Y[0, i] = (float)myFit1Array_Fit[i];
                }
                for (int i = 0; i < myFit2Array_Time.Length; i++)
                {
                    _pesgo.PeData.X[1, i] = (float)myFit2Array_Time[i];
                    _pesgo.PeData.Y[1, i] = (float)myFit2Array_Fit[i];
                }
                // The PV, SP and CO arrays are read at every index below myCOArray.Length, so they
                // must be at least that long.
                for (int i = 0; i < myCOArray.Length; i++)
                {
                    _pesgo.PeData.X[2, i] = (float)myTimeArray[i];
                    _pesgo.PeData.X[3, i] = (float)myTimeArray[i];
                    _pesgo.PeData.X[4, i] = (float)myTimeArray[i];
                    _pesgo.PeData.Y[2, i] = (float)myPVArray[i];
                    _pesgo.PeData.Y[3, i] = (float)mySPArray[i];
                    _pesgo.PeData.Y[4, i] = (float)myCOArray[i];
                }
            }
            else
            {
                for (int i = 0; i < myCOArray.Length; i++)
                {
                    _pesgo.PeData.X[0, i] = (float)myTimeArray[i];
                    _pesgo.PeData.X[1, i] = (float)myTimeArray[i];
                    _pesgo.PeData.X[2, i] = (float)myTimeArray[i];
                    _pesgo.PeData.Y[0, i] = (float)myPVArray[i];
                    _pesgo.PeData.Y[1, i] = (float)mySPArray[i];
                    _pesgo.PeData.Y[2, i] = (float)myCOArray[i];
                }
            }


            _pesgo.PePlot.DataShadows = Gigasoft.ProEssentials.Enums.DataShadows.None;
            _pesgo.PeUserInterface.Allow.FocalRect = false; 
            _pesgo.PePlot.Method = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Line;        
    
            // The casts depend on combo order matching enum value order, as set up in the
            // constructor. If nothing is selected, the index is -1 and is cast as is.
            _pesgo.PeGrid.LineControl = mFit?(GridLineControl)cmbFitGridStyle.SelectedIndex : (GridLineControl)cmbOPCGridStyle.SelectedIndex; 
            // The combos named GridLineType hold GridStyle names, so their index feeds
            // PeGrid.Style.
            _pesgo.PeGrid.Style = mFit?(GridStyle)cmbFitGridLineType.SelectedIndex : (GridStyle)cmbOPCGridLineType.SelectedIndex; 

            _pesgo.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.None;

            //set up the strings
            _pesgo.PeString.MainTitle = "LOOP NAME";
            _pesgo.PeString.SubTitle = "";
            _pesgo.PeString.YAxisLabel = "PV/SP";
            _pesgo.PeString.XAxisLabel = "Time";
            // Each label slot follows the subset order set above. With no myMFGInfo, the generic
            // names are used.
            if (mFit)
            {
                _pesgo.PeString.SubsetLabels[0] = "Model-Fit #1";
                _pesgo.PeString.SubsetLabels[1] = "Model-Fit #2";
                _pesgo.PeString.SubsetLabels[2] = myMFGInfo!=null?myMFGInfo.PVLongName:"Process Variable";
                _pesgo.PeString.SubsetLabels[3] = myMFGInfo!=null?myMFGInfo.SPLongName:"Set-Point";
                _pesgo.PeString.SubsetLabels[4] = myMFGInfo!=null?myMFGInfo.COLongName:"Controller Output"; 
            }
            else
            {
                _pesgo.PeString.SubsetLabels[0] = myMFGInfo!=null?myMFGInfo.PVLongName:"Process Variable";
                _pesgo.PeString.SubsetLabels[1] = myMFGInfo!=null?myMFGInfo.SPLongName:"Set-Point";
                _pesgo.PeString.SubsetLabels[2] = myMFGInfo != null ? myMFGInfo.COLongName : "Controller Output"; 
            }
            if (mFit)
            {
                _pesgo.PeColor.SubsetColors[0] = btnFitHModel.BackColor;
                _pesgo.PeColor.SubsetColors[1] = btnFitOModels.BackColor;
                _pesgo.PeColor.SubsetColors[2] = btnOPCPVColor.BackColor;
                _pesgo.PeColor.SubsetColors[3] = btnOPCSPColor.BackColor;
                _pesgo.PeColor.SubsetColors[4] = btnOPCCOColor.BackColor;
            }
            else
            {
                _pesgo.PeColor.SubsetColors[0] = btnOPCPVColor.BackColor;
                _pesgo.PeColor.SubsetColors[1] = btnOPCSPColor.BackColor;
                _pesgo.PeColor.SubsetColors[2] = btnOPCCOColor.BackColor;
            }
            // Converts each combo index through IndexToLineTypeOrCast, so an empty selection (-1)
            // still produces a value.
            if (mFit)
            {
                _pesgo.PeLegend.SubsetLineTypes[0] = IndexToLineTypeOrCast(cmbFitHModelLineType.SelectedIndex);
                _pesgo.PeLegend.SubsetLineTypes[1] = IndexToLineTypeOrCast(cmbFitOModelsLineType.SelectedIndex);
                _pesgo.PeLegend.SubsetLineTypes[2] = IndexToLineTypeOrCast(cmbOPCPVLineType.SelectedIndex);
                _pesgo.PeLegend.SubsetLineTypes[3] = IndexToLineTypeOrCast(cmbOPCSPLineType.SelectedIndex);
                _pesgo.PeLegend.SubsetLineTypes[4] = IndexToLineTypeOrCast(cmbOPCCOLineType.SelectedIndex);
            }
            else
            {
                _pesgo.PeLegend.SubsetLineTypes[0] = IndexToLineTypeOrCast(cmbOPCPVLineType.SelectedIndex);
                _pesgo.PeLegend.SubsetLineTypes[1] = IndexToLineTypeOrCast(cmbOPCSPLineType.SelectedIndex);
                _pesgo.PeLegend.SubsetLineTypes[2] = IndexToLineTypeOrCast(cmbOPCCOLineType.SelectedIndex);
            }

            _pesgo.PeGrid.Option.MultiAxesSeparators = Gigasoft.ProEssentials.Enums.MultiAxesSeparators.None; 

            // Splits the subsets over two stacked axes in order. In the model-fit preview, the
            // first four subsets (both fits, PV and SP) go on axis 0 and CO on axis 1. The live
            // preview puts PV and SP on axis 0 and CO on axis 1.
            if (mFit)
            {
                _pesgo.PeGrid.MultiAxesSubsets[0] = 4;
                _pesgo.PeGrid.MultiAxesSubsets[1] = 1;
            }
            else
            {
                _pesgo.PeGrid.MultiAxesSubsets[0] = 2;
                _pesgo.PeGrid.MultiAxesSubsets[1] = 1;
            }
            



            // Draws two vertical rectangle annotations at the first fit's start and end, 10.217
            // and 23.567, in the window bar color, marking the span that fit covers.
            if (mFit)
            {
                _pesgo.PeAnnotation.Show = true;
                _pesgo.PeAnnotation.Line.XAxisShow = true;
                _pesgo.PeAnnotation.Line.XAxis[0] = myFit1Array_Time[0];
                _pesgo.PeAnnotation.Line.XAxisType[0] = Gigasoft.ProEssentials.Enums.LineAnnotationType.Rectangle;
                _pesgo.PeAnnotation.Line.XAxisColor[0] = btn_WindowBarColors.BackColor;
                _pesgo.PeAnnotation.Line.XAxis[1] = myFit1Array_Time[myFit1Array_Time.Length - 1];
                _pesgo.PeAnnotation.Line.XAxisType[1] = Gigasoft.ProEssentials.Enums.LineAnnotationType.Rectangle;
                _pesgo.PeAnnotation.Line.XAxisColor[1] = btn_WindowBarColors.BackColor;
            }

            // Each axis gets half of the plot height. The two proportions add up to 1.
            _pesgo.PeGrid.MultiAxesProportions[0] = 0.5F;
            _pesgo.PeGrid.MultiAxesProportions[1] = 0.5F;
            // YAxisLabel applies to the current WorkingAxis, so the axis must be set before each
            // label. Axis 0 gets the PV\SP label and axis 1 the CO label.
            _pesgo.PeGrid.WorkingAxis = 0;
            _pesgo.PeString.YAxisLabel = myMFGInfo!=null?myMFGInfo.PVShortName+"\\"+myMFGInfo.SPShortName:"PV \\ SP";

            _pesgo.PeGrid.WorkingAxis = 1;
            _pesgo.PeString.YAxisLabel = myMFGInfo != null ? myMFGInfo.COShortName : "Controller Output"; ;


            // Update the Font and Background colors
            _pesgo.PeColor.Text = mFit?btnFitTextColor.BackColor:btnOPCTextColor.BackColor;
            _pesgo.PeColor.GraphBackground = mFit?btnFitBackColor.BackColor:btnOPCBackColor.BackColor;
            // Shadow and desk follow the background color so the chart frame blends with the plot
            // area.
            _pesgo.PeColor.Shadow = mFit ? btnFitBackColor.BackColor : btnOPCBackColor.BackColor;
            _pesgo.PeColor.Desk = mFit ? btnFitBackColor.BackColor : btnOPCBackColor.BackColor;
            _pesgo.PeColor.GraphForeground = mFit?btnFitForeColor.BackColor:btnOPCForeColor.BackColor;
            // Gives the surrounding group box the chart's desk color, so the frame and chart look
            // like one area.
            if (mFit)
                groupBox5.BackColor = _pesgo.PeColor.Desk;
            else
                groupBox4.BackColor = _pesgo.PeColor.Desk;
            
            // Each preview follows its own legend checkbox.
            _pesgo.PeLegend.Show = mFit?chkFitDisplayLegend.Checked:chkOPCDisplayLegend.Checked;
            _pesgo.PeLegend.SimplePoint = true;
            _pesgo.PeLegend.SimpleLine = true;
            _pesgo.PeLegend.Style = Gigasoft.ProEssentials.Enums.LegendStyle.Color; 
            _pesgo.PeGrid.Option.MultiAxisStyle = Gigasoft.ProEssentials.Enums.MultiAxisStyle.Inside;
            _pesgo.PePlot.Option.GradientBars = 8; 
            _pesgo.PeConfigure.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.None; 
            _pesgo.PeFont.MainTitle.Bold = false; 
            _pesgo.PeFont.SubTitle.Bold = false; 
            _pesgo.PeFont.Label.Bold = false; 
            _pesgo.PePlot.Option.LineShadows = false; 
            _pesgo.PeFont.FontSize = Gigasoft.ProEssentials.Enums.FontSize.Small; 
            _pesgo.PeUserInterface.Scrollbar.ScrollingHorzZoom = false;
            _pesgo.PeFont.Fixed = true;
            _pesgo.PeColor.BitmapGradientMode = false;
            // Refresh applies all the property changes above to the chart.
            _pesgo.Refresh();

        }

        /// <summary>
        /// Maps a line-style combo index through IndexToLineType. An index outside the table, such
        /// as -1 when nothing is selected, is cast directly as before.
        /// </summary>
        private LineType IndexToLineTypeOrCast(int index)
        {
            // Example: index 5 returns Bevel2, and -1 returns (LineType)(-1).
            return (index >= 0 && index < IndexToLineType.Length) ? IndexToLineType[index] : (LineType)index;
        }

        /// <summary>
        /// Shared by every style combo on both tabs. A combo may affect either chart, so both
        /// previews are redrawn.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawPesgoExample(pesgo_Collect, false);
            DrawPesgoExample(pesgo_ModelFit, true);
        }

        private void chkFitDisplayLegend_CheckedChanged(object sender, EventArgs e)
        {
            DrawPesgoExample(pesgo_Collect, false);
            DrawPesgoExample(pesgo_ModelFit, true);
        }

        /// <summary>
        /// This checkbox affects only the model-fit preview, so only that chart is redrawn.
        /// </summary>
        private void chkFitDisplayLegend_CheckedChanged_1(object sender, EventArgs e)
        {
            DrawPesgoExample(pesgo_ModelFit, true);
        }

        /// <summary>
        /// Only the live-data preview reads this checkbox, so only that chart is redrawn.
        /// </summary>
        private void chkOPCDisplayLegend_CheckedChanged(object sender, EventArgs e)
        {
            DrawPesgoExample(pesgo_Collect, false);
        }
    }
}
