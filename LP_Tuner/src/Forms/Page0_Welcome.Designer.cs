using System;
using System.Windows.Forms;
using TunerCommBase;
using System.Collections.Generic;
using LP_Tuner.Forms.Panels;
using C1.Win.C1Ribbon;
namespace LP_Tuner.Forms
{
	public partial class Page0_Welcome : TunerPanelBase, ItunerPanel, IXMLSaveRestore
	{
		bool nextOk = false;
		bool firstTime = true;
		public override event EventHandler NextOk_Changed;
		private RibbonForm1 owner;
		private TunerCommBase.ConfigData Config;		
		private StaticData Static;

		public Page0_Welcome()
		{
			InitializeComponent();
			foreach (System.Windows.Forms.Control C in Controls)
				if (C.Name != "C1Ribbon1") C.Top -= c1Ribbon1.Height;

			myRTab = rtDImport;
			c1Ribbon1.Tabs.Clear();
			c1Ribbon1.Dispose();
		}

		public override C1.Win.C1Ribbon.RibbonTab RibbonTab
		{
			get {return myRTab;}
		}

		#region Go To Next
		public override bool OkToGoToNextStep { get { return nextOk; } }
		public override void SetNextOk(bool value) { if (value != nextOk) { nextOk = value; NextOk_Changed(this, new EventArgs()); } }
		#endregion

		public override bool FirstTimeInStep
		{
			get
			{
				return firstTime;
			}
			set
			{
				firstTime = value;
			}
		}
		#region Save/Restore
		public override void AddSaveData(System.Xml.XmlNode ToThisNode)
		{
			System.Xml.XmlDocument doc = ToThisNode.OwnerDocument;
			System.Xml.XmlNode MyParent = ToThisNode.AppendChild(doc.CreateNode(System.Xml.XmlNodeType.Element, MyRestoreNodeName, ""));
			System.Xml.XmlAttribute a;
			a = MyParent.Attributes.Append(doc.CreateAttribute("NextOK", "")); a.Value = nextOk.ToString();
		}

		public override void RestoreFromXml(System.Xml.XmlNode fromThisNode)
		{
			nextOk = Boolean.Parse(fromThisNode.Attributes["NextOK"].Value);
		}

		public override string MyRestoreNodeName
		{
			get
			{
				return "Start";
			}
		}

		#endregion

		public override void LinkWithCoordinator(StaticData Static, ConfigData Config, TunerCommBase.Coordination.CommCoordinator Comm, TunerCommBase.MFGInfo MFG, object Flags)
		{
			this.Config = Config;
			this.Static = Static;
			owner = (RibbonForm1)Flags;
			try
			{
				if (Config.LicenseInformation.OptionName.ToLower().Contains("toolkit"))
					lbl_ToolkitWarning.Visible = true;
				else
					lbl_ToolkitWarning.Visible = false;
			}
			catch
			{ }
		}

		public override void Restore() { }

		public override void CommandLineStart()
		{
			Config.thisIsALiveSession = true;
			nextOk = true;
		}

		#region Buttons and Stuff
		private void btnLive_Click(object sender, EventArgs e)
		{
			if (nextOk) 
			{
				owner.ResetTabs(!Config.thisIsALiveSession);
			}
			Config.thisIsALiveSession = true;
			Config.ThisIsARestoredSession = false;
            Config.thisIsAStatsSession = false;
			Static.AllTags = null;
			Static.FloatTime = false;
			SetNextOk(true);
			owner.btn_Next_Click(null, null);
		}

		private void button2_Click(object sender, EventArgs e)
		{
            bool StatisticsOnly = sender == this.btn_LaunchStatistics || sender == this.rbtnStats;

            if (StatisticsOnly && !Config.Permissions.Stats)
            {
                frm_FeatureNotAvailablePopup PopForm = new frm_FeatureNotAvailablePopup(Config.myMFGInfo.FeatureNotAvailableImage);
                PopForm.ShowDialog();
            }
            else
            {
                try
                {
                    DialogResult res = this.openFileDialog1.ShowDialog(owner);
                    if (res == DialogResult.OK)
                    {
                        Config.OpenedFileName = openFileDialog1.FileName;
                        Config.LoopDescription = "";
                        JalsaLia.DataTag[] tags;
                        bool FloatTime = false;
                        if (openFileDialog1.FileName.ToUpper().EndsWith(".DBF"))
                        {
                            JalsaLia.DataParser.dbfreader(openFileDialog1.FileName, out tags);
                            FloatTime = false;
                        }
                        else
                        {
                            if (openFileDialog1.FileName.ToUpper().EndsWith(".XML"))
                            {
                                owner.RestoreSession(openFileDialog1.FileName, StatisticsOnly ? TunerCommBase.SaveRestore.SessionOpenMode.Stats : TunerCommBase.SaveRestore.SessionOpenMode.Default, null);
                                return;
                            }
                            else
                            {
                                int timeunit;
                                JalsaLia.DataParser.TryThis(openFileDialog1.FileName, out tags, out timeunit);
                                FloatTime = timeunit != -1;
                                if (FloatTime) Static.DataTimeUnits = timeunit;
                            }
                        }

                        if (nextOk)
                        {
                            owner.ResetTabs(true);
                        }

                        Static.AllTags = tags;
                        Static.FloatTime = FloatTime;
                        if (!FloatTime) Static.DataTimeUnits = 1;
                        Config.thisIsALiveSession = false;
                        Config.ThisIsARestoredSession = false;
                        Config.thisIsAStatsSession = StatisticsOnly;
                        System.IO.FileInfo fi = new System.IO.FileInfo(openFileDialog1.FileName);
                        Config.LoopID = fi.Name;
                        owner.Text = fi.Name + " - " + Config.myMFGInfo.ProductName;
                        owner.SetStatusBar(Config.OpenedFileName);
                        SetNextOk(true);
                        owner.btn_Next_Click(null, null);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
		}



		#endregion



		private void Page0_Welcome_Resize(object sender, EventArgs e)
		{
			// Layout scaling resizes the page before LinkWithCoordinator hands it the settings.
			if (Config == null) return;
			if (this.ClientSize.Width > 2 * btnLive.Width && this.ClientSize.Height > btnLive.Height)
			{
				List<Button> list = new List<Button>();
                if (Config.Permissions.Online && Config.Permissions.Browse) list.Add(btnLive);
                else { btnLive.Visible = false; this.ribbonButton1.Visible = false; }
                if (Config.Permissions.Offline) 
                    list.Add(btnFile);
                else
                {
                    btnFile.Visible = false; 
                    this.ribbonButton2.Visible = false;
                }
                if (Config.Permissions.Stats) list.Add(btn_LaunchStatistics);
                else { this.btn_LaunchStatistics.Visible = false; this.rbtnStats.Visible = false; }
    			float sum = 0;
				foreach(Button t in list)
					 sum += t.Width;

				float gap = (this.ClientSize.Width - sum) / (list.Count + 1);
				float curpos = gap;
				for (int i = 0; i < list.Count; i++)
				{
					list[i].Left = (int)curpos;
					list[i].Top = (this.ClientSize.Height - list[i].Height) / 2;
					curpos += gap + list[i].Width;
				}
                lbl_ToolkitWarning.Top = btnFile.Top + btnFile.Height + 5;
                lbl_ToolkitWarning.Left = (int)Convert.ToInt16(0.5 * this.ClientSize.Width - 0.5 * lbl_ToolkitWarning.Width);
			}
		}
    }
}
