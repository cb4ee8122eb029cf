/*
 * A WinForms user control that keeps the user's saved loops (favorites) in an XML document on disk
 * and shows them in a grid that can be filtered, edited, copied, deleted and used to continue to
 * the next step. LinkWithCoordinator must run first: it stores the config and coordinator that
 * almost every other member reads, then getStoredPIDs loads the file, converts older layouts and
 * turns each node into a loop identification object held in the Tag of the row's first cell.
 * Selecting a row copies that object into Config and sets nextOk, which switches the action
 * buttons and tells the owner whether it may go on. Adding, editing and copying go through the
 * shared AddEditFavorite dialog and then SaveLoops, which settles tag conflicts, appends nodes and
 * rewrites the file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using LP_Tuner.TestingHelpers;
using CalroDor_Logging;
using TunerCommBase;
using TunerCommBase.Signature;
using TunerCommBase.Coordination;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using System.Timers;
using LP_Tuner.Forms;

namespace LP_Tuner.Forms.Panels
{
    public partial class favoritesPanel : UserControl, IPage1
    {
        /// <summary>
        /// One logger for all instances; SaveLoops and the open-in-new-window handler log
        /// exceptions here instead of showing them.
        /// </summary>
        private static readonly Logger errorLog = new Logger(typeof(favoritesPanel));

        #region members

        #region external dll methods

        [DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
        private static extern bool LockWindowUpdateNative(IntPtr hWndLock);

        /// <summary>Only a drawing optimisation: where user32 does not exist (Mono) nothing is locked. The scan panel locks through it too.</summary>
        internal static bool LockWindowUpdate(IntPtr hWndLock)
        {
            // Missing library or entry point becomes a false return instead of an exception, so
            // callers need no platform check.
            try { return LockWindowUpdateNative(hWndLock); }
            catch (DllNotFoundException) { return false; }
            catch (EntryPointNotFoundException) { return false; }
        }

        #endregion

        #region data members

        //data members
        private MFGInfo MFG;
        /// <summary>
        /// Set by LinkWithCoordinator; its SessionSaveLocation is the base folder of the favorites
        /// file, and selecting a row writes the chosen loop into it.
        /// </summary>
        private TunerCommBase.ConfigData Config;
        private TunerCommBase.Coordination.CommCoordinator CommCoord;
        private TunerCommBase.StaticData Static;
        private IFavoritesOwner owner;
        /// <summary>
        /// In-memory favorites document with a "Loops" root and one child per saved loop;
        /// saveNewPID and removePID keep it in step with the grid, but it reaches disk only when
        /// SaveLoops, minusClick or Dispose saves it.
        /// </summary>
        private XmlDocument myPids;
        /// <summary>
        /// Rows the filter has taken out of loopView; they are held here, outside loopView.Rows,
        /// until the filter text matches them again.
        /// </summary>
        private List<DataGridViewRow> hiddenRows;
        /// <summary>
        /// One dialog instance reused for add, edit and copy; created in LinkWithCoordinator, so
        /// those actions need that call first.
        /// </summary>
        private AddEditFavorite addedit;
        #endregion

        #region variables

        //variables
        public bool nextOk
        {
            get
            {
                return _nextOk;
            }
            set
            {
                // While the current connection is still connecting, the value is forced to true,
                // so the actions stay enabled whatever the selection.
                if (CommCoord.CurrentComm != null && CommCoord.CurrentComm.Status == ConnectionStatus.Connecting)
                    value = true;
                // Owner is told first, then the backing field and the buttons follow, so all of
                // them see the same value.
                owner.SetNextOk(value);
                _nextOk = value;
                // One chained assignment switches seven controls together; btnEditFavorite is set
                // on the next line with the same value.
                cMnu_copyFavorite.Enabled = ContinueButton.Enabled = removeButton.Enabled = continueStrip.Enabled = deleteStrip.Enabled = cMnu_EditFavorite.Enabled = btnCopy.Enabled = value;
                btnEditFavorite.Enabled = value;
            }
        }
        /// <summary>
        /// Autocomplete list of the filter box; each loop added contributes its tag and its
        /// signature display name.
        /// </summary>
        private AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
        /// <summary>
        /// Tags of the loops listed in the grid; SaveLoops uses it to find conflicts and saveNewPID
        /// to skip duplicates.
        /// </summary>
        private List<String> myIDs = new List<String>();
        private bool _nextOk = false;
        /// <summary>
        /// -1 until the constructor sets 3, which initLocations then reads.
        /// </summary>
        private int padding = -1;
        private MemoryStream ms = new MemoryStream();
        private BinaryFormatter bf = new BinaryFormatter();
        /// <summary>
        /// Debounce for the filter: each keystroke restarts this 50 ms timer, so filtering runs
        /// once, 50 ms after typing pauses.
        /// </summary>
        private System.Timers.Timer textChanger = new System.Timers.Timer(50);
        #endregion

        #endregion

        #region methods

        #region constructor

        /// <summary>
        /// initializes the panel
        /// </summary>
        /// <param name="me">panel container</param>
        public favoritesPanel(IFavoritesOwner me)
        {
            // Must run before initLocations, which reads groupBox1 and HeaderPanel created here.
            InitializeComponent();
            this.owner = me;
            // Padding has to be set before initLocations uses it.
            this.padding = 3;

            // 50 is only the starting capacity; the list grows as the filter hides more rows.
            hiddenRows = new List<DataGridViewRow>(50);
            initLocations();

            txt_Filter.AutoCompleteCustomSource = acsc;
            // System.Timers.Timer raises Elapsed on a pool thread, which is why the handler
            // marshals back to the UI thread.
            textChanger.Elapsed += this.textChanger_Elapsed;
        }

        #endregion

        #region misc GUI method

        /// <summary>
        /// Clears the grid selection and resets the flag for a fresh visit.
        /// </summary>
        public void Reset()
        {
            this.loopView.ClearSelection();
            // Writes the backing field directly, so this line alone neither notifies the owner nor
            // changes the buttons.
            this._nextOk = false;
        }

        public bool hasLoops()
        {
            // Counts visible rows only; rows hidden by the filter are not included.
            return loopView.Rows.Count != 0;
        }

        public int selectedRowCount
        {
            get
            {
                // Number of rows currently selected in the grid.
                return loopView.SelectedRows.Count;
            }
        }

        public string selectedRow
        {
            get
            {
                // Reads the first cell of the last entry in SelectedRows; "+ \"\"" turns a null
                // value into an empty string, but with nothing selected the index is -1 and the
                // access throws.
                return loopView.SelectedRows[loopView.SelectedRows.Count - 1].Cells[0].Value + "";
            }
        }

        #endregion

        #region PID methods

        /// <summary>
        /// Rebuilds the document in the tag / SignatureName / description / ExtraTags layout; on
        /// the first node that fails it backs the old file up and stops.
        /// </summary>
        private void ConvertFavoritesList()
        {
            XmlDocument temp = new XmlDocument();
            temp.AppendChild(temp.CreateElement("Loops"));
            XmlElement newNode;
            foreach (XmlNode r in myPids.DocumentElement.ChildNodes)
            {
                try
                {
                    string loopTag = "", signature = "", description = "", extras = "";

                    // A node without a "tag" attribute throws here and sends the whole conversion
                    // into the catch.
                    loopTag = r.Attributes["tag"].Value;
                    // SignatureName is preferred; displayName is the fallback when it is absent.
                    if (r.Attributes["SignatureName"] == null)
                        signature = r.Attributes["displayName"].Value;
                    else
                        signature = r.Attributes["SignatureName"].Value;

                    if (r.Attributes["description"] == null)
                        description = "";
                    else
                        description = r.Attributes["description"].Value;

                    if (r.Attributes["ExtraTags"] == null)
                        extras = "";
                    else
                        extras = r.Attributes["ExtraTags"].Value;


                    newNode = temp.CreateElement("Loop");
                    newNode.SetAttribute("tag", loopTag);
                    newNode.SetAttribute("SignatureName", signature);
                    newNode.SetAttribute("description", description);
                    // ExtraTags is written only when it has a value, so empty ones do not appear
                    // in the converted node.
                    if (extras != "")
                        newNode.SetAttribute("ExtraTags", extras);
                    temp.DocumentElement.AppendChild(newNode);
                }
                catch
                {
                    // Conversion is all-or-nothing: the user is told, the current document is
                    // written to oldmyPIDs.xml and myPIDs.xml is deleted.
                    MessageBox.Show("Error Importing Old Favorites List::  Your old favorites list will be backed up, and renamed to oldMyPID.xml.  If you wish to have your file converted, please email it to support@vendor.example");
                    myPids.Save(Config.SessionSaveLocation + "\\User PIDs\\oldmyPIDs.xml");
                    try
                    {
                        System.IO.File.Delete(Config.SessionSaveLocation + "\\User PIDs\\myPIDs.xml");
                    }
                    catch
                    {
                        MessageBox.Show("Error trying to backup and remove myPIDs.XML file, please manually rename the file [" + Config.SessionSaveLocation + "\\User PIDS\\myPIDs.xml] to oldMyPID.xml and email it to support@vendor.example for manually conversion.");
                    }
                    // Returning here skips the swap below, so myPids keeps the unconverted
                    // document.
                    return;
                }
            }
            // Reached only when every child converted without an exception.
            myPids = temp;
        }

        /// <summary>
        /// Returns true only when every child has Signature, Description and WorkerId attributes; a
        /// "Loops" root with no children also returns true.
        /// </summary>
        private bool CheckFavoritesVersion()
        {
            bool needsConversion = false;
            foreach (XmlNode r in myPids.DocumentElement.ChildNodes)
            {
                try
                {
                    if (r.Attributes["Signature"] == null || r.Attributes["Description"] == null || r.Attributes["WorkerId"] == null)
                        needsConversion = true;
                }
                catch
                {
                    // A child without attributes, such as a comment or text node, has null
                    // Attributes and throws; that counts as needing conversion.
                    return false;
                }
            }
            return !needsConversion;
        }

        /// <summary>
        /// initializes the table
        /// </summary>
        public void LinkWithCoordinator(StaticData Static, ConfigData Config, CommCoordinator Comm, MFGInfo MFG, object Flags)
        {
            this.Config = Config;
            this.MFG = MFG;
            this.CommCoord = Comm;
            this.Static = Static;
            // Adding is possible only when the coordinator knows at least one server.
            this.btnAddFavorite.Enabled = CommCoord.Servers.Count() > 0;
            this.addedit = new AddEditFavorite(CommCoord.Servers);
            this.addedit.LinkWithCoordinator();
            getStoredPIDs();
            // Header shows its alternate text when no loops were loaded.
            this.HeaderPanel.UseAltText = !hasLoops();
        }
        public void getStoredPIDs()
        {
            // Reset before loading so a failed earlier load leaves nothing behind.
            myPids = null;
            try
            {
                myPids = new XmlDocument();
                myPids.Load(Config.SessionSaveLocation + "\\User PIDs\\myPIDs.xml");
            }
            catch (DirectoryNotFoundException)
            {
                // Missing folder: create it and write a document with an empty "Loops" root, so
                // later saves have a file to replace.
                Directory.CreateDirectory(Config.SessionSaveLocation + "\\User PIDs\\");
                myPids = new XmlDocument();
                myPids.AppendChild(myPids.CreateElement("Loops"));
                myPids.Save(Config.SessionSaveLocation + "\\User PIDs\\myPIDs.xml");
            }
            catch (FileNotFoundException)
            {
                // Missing file: same empty document as above, saved in the existing folder.
                myPids = new XmlDocument();
                myPids.AppendChild(myPids.CreateElement("Loops"));
                myPids.Save(Config.SessionSaveLocation + "\\User PIDs\\myPIDs.xml");
            }
            catch (Exception e)
            {
                // Only this message adds a root and saves; any other exception is swallowed and
                // loading continues with whatever myPids then holds.
                if (e.Message == "Root element is missing.")
                {
                    myPids.AppendChild(myPids.CreateElement("Loops"));
                    myPids.Save(Config.SessionSaveLocation + "\\User PIDs\\myPIDs.xml");
                }
            }
            if (myPids != null)
            {
                if (!CheckFavoritesVersion())
                {
                    ConvertFavoritesList();
                }
                string loopTag = "";
                string signame = "";
                string WorkerId = "";
                MemoryStream bStream = new MemoryStream();

                // Failing nodes are collected and removed after the loop, because removing
                // children while enumerating ChildNodes would disturb the enumeration.
                List<XmlNode> badNodes = new List<XmlNode>();
                foreach (XmlNode r in myPids.DocumentElement.ChildNodes)
                {
                    try
                    {
                        // "tag" is used when present, otherwise "TagDesignator"; a node with
                        // neither throws and is dropped as bad.
                        loopTag = r.Attributes["tag"] != null ? r.Attributes["tag"].Value : r.Attributes["TagDesignator"].Value;
                        // Names the concrete identification class, the same name saveNewPID writes
                        // from GetType().Name.
                        var typeName = r.Attributes["LoopIdentificationType"].Value;
                        LoopIdentificationBase id = this.CommCoord.GetNewLoopIdentification(typeName);
                        LoopIdentificationBase.PropertyStrings ps = new LoopIdentificationBase.PropertyStrings();
                        // The identification reads its own attributes from the node and returns
                        // the names needed to resolve signature, server and worker.
                        id.GetFavoritesInfo(r, out ps);
                        signame = ps.SigName;
                        id.Signature = owner.FindSig(ps.SigName);
                        // A server matches only when both its runtime type name and its friendly
                        // name agree; no match gives null, the next line then throws and the node
                        // is dropped.
                        id.Server = CommCoord.Servers.Where(s => s.GetType().Name == ps.ServerTypeName && s.FriendlyName == ps.ServerFriendlyName).FirstOrDefault();
                        id.SigWorker = id.Server.SigWorkers.Where(sw => sw.UniqueId == ps.WorkerUniqueId).FirstOrDefault();
                        // Throwing here drops a node whose worker is gone, through the general
                        // catch below.
                        if (id.SigWorker == null)
                            throw new Exception("Server: " + ps.ServerFriendlyName + "does not contain worker: " + ps.WorkerUniqueId);

                        //add row to datagridview
                        if (loopTag != "")
                        {
                            // Values follow the grid columns: Tag ID, PID Type, Description.
                            this.loopView.Rows.Add(new object[] { loopTag, id.Signature.DisplayName, id.Description });
                            // Drawing of the filter box is locked while its autocomplete list
                            // changes; IntPtr.Zero unlocks it again.
                            LockWindowUpdate(this.txt_Filter.Handle);
                            acsc.AddRange(new string[] { loopTag, id.Signature.DisplayName });
                            LockWindowUpdate(IntPtr.Zero);
                            // The identification object rides in the first cell's Tag; selection,
                            // edit and copy read it back from there.
                            this.loopView.Rows[this.loopView.Rows.Count - 1].Cells[0].Tag = id;
                            myIDs.Add(loopTag);
                        }
                    }
                    catch (Page1_LoopSpecTest.SignatureNotFoundException)
                    {
                        // A SignatureNotFoundException from this try asks the user instead of
                        // dropping the node silently; answering No keeps the node.
                        if (MessageBox.Show("Signature " + signame + " could not be found.  Delete loop " + loopTag + " ?", "Delete?", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                        {
                            removePID(loopTag);
                        }
                    }
                    catch (Exception)
                    {
                        // Other failures remove the node from the document; the file itself
                        // changes only when the document is next saved.
                        badNodes.Add(r);
                    }
                }
                foreach (XmlNode r in badNodes)
                {
                    myPids.DocumentElement.RemoveChild(r);
                }
            }
        }

        /// <summary>
        /// Removes the first node whose TagDesignator equals id, together with its tag, its
        /// autocomplete entries and its visible grid rows; it does not save the file, which is left
        /// to callers.
        /// </summary>
        public void removePID(string id)
        {
            foreach (XmlNode r in myPids.DocumentElement.ChildNodes)
            {
                // Nodes without a TagDesignator attribute, such as ones that only carry "tag", are
                // never matched.
                if (r.Attributes["TagDesignator"] != null && id == r.Attributes["TagDesignator"].Value)
                {
                    this.myIDs.Remove(id);
                    this.acsc.Remove(id);
                    // Expects the matched node to also carry a Signature attribute.
                    this.acsc.Remove(r.Attributes["Signature"].Value);
                    myPids.DocumentElement.RemoveChild(r);
                    // Walks backwards so RemoveAt does not shift rows not yet checked; rows hidden
                    // by the filter are not searched.
                    for (int i = this.loopView.RowCount - 1; i >= 0; i--)
                        if (this.loopView.Rows[i].Cells[0].Value.ToString() == id)
                            this.loopView.Rows.RemoveAt(i);
                    // Stops right after the removal, so the enumeration of the changed ChildNodes
                    // does not continue.
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the first visible matching row's Tag as text, which is the identification
        /// object's ToString(); "" when no row matches or the Tag is null.
        /// </summary>
        public string GetRealPath(string id)
        {
            foreach (DataGridViewRow r in this.loopView.Rows)
            {
                if (r.Cells[0].Value + "" == id)
                    return r.Cells[0].Tag + "";
            }
            return "";
        }


        /// <summary>
        /// Example: loops A and B with B already listed give conflicts [B] and added = 2 &gt; 1,
        /// true; B is replaced only if the Conflict dialog marks it, otherwise saveNewPID skips it.
        /// </summary>
        public void SaveLoops(List<LoopIdentificationBase> Loops, bool AddToList = true)
        {
            try
            {
                List<string[]> conflicts = new List<string[]>();
                string tag = "";
                foreach (LoopIdentificationBase idbase in Loops)
                {
                    LoopIdentificationBase L = (idbase);
                    tag = L.TagDesignator;
                    if (myIDs.Contains(tag))
                    {
                        conflicts.Add(new string[] { tag });
                    }
                }
                // True when at least one loop has a new tag; overwritten conflicts also set it
                // below.
                bool added = Loops.Count > conflicts.Count;
                if (conflicts.Count != 0)
                {
                    Conflict c = new Conflict(conflicts);
                    c.ShowDialog();
                    int i = 0;
                    foreach (string[] k in c.overwrite.Keys)
                    {
                        if (c.overwrite[k])
                        {
                            i++;
                            // Each conflict array holds the tag alone, so k[0] is the tag to
                            // remove before saving again.
                            removePID(k[0]);
                        }
                    }
                    added |= i != 0;
                }
                if (added)
                {
                    owner.FlashFavorite();
                }
                foreach (LoopIdentificationBase idbase in Loops)
                {
                    LoopIdentificationBase L = (idbase);
                    // Null descriptions become "" before the loop writes itself into the document.
                    if (L.Description == null)
                        L.Description = "";
                    saveNewPID(L, AddToList);
                }
                // FileMode.Create truncates, so the file ends up holding exactly the current
                // document.
                using (FileStream pidsFile = new FileStream(Config.SessionSaveLocation + "\\User PIDs\\myPIDs.xml", FileMode.Create, FileAccess.Write))
                {
                    this.myPids.Save(pidsFile);
                }
            }
            catch (Exception e)
            {
                // Any failure, including one from the dialogs or the file, is logged only; the
                // user sees nothing.
                errorLog.LogException(e);
            }
        }

        /// <summary>
        /// adds the loop to the favorites document and, if requested, to the grid
        /// </summary>
        private void saveNewPID(LoopIdentificationBase L, bool addToDataGrid)
        {
            // With addToDataGrid false the tag is not added to myIDs, so this check will not catch
            // a later save of the same tag.
            if (!this.myIDs.Contains(L.TagDesignator))
            {
                XmlElement newNode = myPids.CreateElement("Loop");
                L.AddFavoritesInfo(newNode);
                // Stored so getStoredPIDs can create the same class again through
                // GetNewLoopIdentification.
                newNode.SetAttribute("LoopIdentificationType", L.GetType().Name);
                this.myPids.DocumentElement.AppendChild(newNode);
                if (addToDataGrid)
                {
                    this.myIDs.Add(L.TagDesignator);
                    // The new loop becomes the current one, which is also the fallback the
                    // selection handler uses for a row with no Tag.
                    Config.LoopIdentification = L;
                    this.loopView.Rows.Add(new object[] { L.TagDesignator, L.Signature.DisplayName, L.Description });

                    this.loopView.Rows[this.loopView.Rows.Count - 1].Cells[0].Tag = L;
                    this.acsc.AddRange(new string[] { L.TagDesignator, L.Signature.DisplayName });
                    this.HeaderPanel.UseAltText = !hasLoops();
                }
            }
        }

        #endregion

        #region button actions

        /// <summary>
        /// tells the button to brighten when the user has made a selection in the
        /// datagridview
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Also called with null arguments by minusClick and Visible to bring Config and the
            // buttons in line with the grid.
            if (loopView.SelectedRows.Count != 0)
            {
                btnEditFavorite.Enabled = btnCopy.Enabled = true;
                // Uses the last entry of SelectedRows, the same row selectedRow reads.
                int ind = loopView.SelectedRows[loopView.SelectedRows.Count - 1].Index;
                var id = (LoopIdentificationBase)loopView.Rows[ind].Cells[0].Tag;
                if (id == null)
                {
                    // A row without an identification in its Tag keeps the one already in Config.
                    id = Config.LoopIdentification;
                }
                Config.LoopIdentification = id;
                Config.LoopDescription = Config.LoopIdentification.Description;
                Config.LoopID = Config.LoopIdentification.TagDesignator;
                Config.LoopParamIDs = Config.LoopIdentification.Signature;

                // Extra tags are applied only when they form a non-empty
                // Dictionary<string,string>; every key must exist in InputTextToTag or the indexer
                // throws.
                if (Config.ExtraLoopTags != null && Config.ExtraLoopTags.GetType() == typeof(Dictionary<string, string>) && ((Dictionary<string, string>)Config.ExtraLoopTags).Count > 0)
                {
                    Dictionary<string, string> _temp_ = (Dictionary<string, string>)Config.ExtraLoopTags;
                    foreach (string key in _temp_.Keys)
                    {
                        Config.LoopParamIDs.LoopTags.InputTextToTag[key].Tag = _temp_[key];
                    }
                }
                // Continuing needs a non-empty loop id and a signature; otherwise the selection is
                // cleared, which runs this handler again with no rows selected.
                nextOk = Config.LoopID != "" && Config.LoopParamIDs != null;
                if (!nextOk)
                    loopView.ClearSelection();
            }
            else
            {
                btnEditFavorite.Enabled = false;
                nextOk = false;
            }
        }

        private void dataGridView1_EnabledChanged(object sender, EventArgs e)
        {
            if (sender is DataGridView)
            {
                DataGridView grid = (DataGridView)sender;
                // Grey text and a light grey selection show the grid as disabled; black and the
                // system highlight return when enabled.
                grid.DefaultCellStyle.ForeColor = grid.Enabled ? Color.Black : Color.Gray;
                grid.ColumnHeadersDefaultCellStyle.ForeColor = grid.Enabled ? Color.Black : Color.Gray;
                grid.DefaultCellStyle.SelectionBackColor = grid.Enabled ? Color.FromKnownColor(KnownColor.Highlight) : Color.LightGray;
            }
        }

        /// <summary>
        /// reacts to return or delete key presses in the data grid
        /// </summary>
        private void loopView_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete works only when the owner reports that moving on is allowed, and only after
            // the user confirms.
            if (owner.OkToGoToNextStep)
            {//        if the user has hit delete, we will remove the row
                if (e.KeyCode.Equals(Keys.Delete) && MessageBox.Show("Warning: you will lose data if you are deleting a custom loop, proceed?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation).Equals(DialogResult.Yes))
                {
                    this.minusClick();
                }
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Switching the timer off and on restarts its 50 ms countdown.
            if(textChanger.Enabled)
                textChanger.Enabled = false;
            textChanger.Enabled = true;
        }

        private void textChanger_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Runs this same method again on the UI thread with the same arguments, then
                // leaves the pool thread.
                this.Invoke(new ElapsedEventHandler(textChanger_Elapsed),sender,e);
                return;
            }
            // Stopped at once; the timer's AutoReset would otherwise fire again every 50 ms.
            textChanger.Enabled = false;
            try
            {
                //grabs the text
                String text = txt_Filter.Text.ToUpper();

                // In the first pass m means "hide this row", in the second it means "restore this
                // row".
                bool m = true;

                //hides the rows that don't match
                List<DataGridViewRow> toBeHidden = new List<DataGridViewRow>(this.loopView.Rows.Count);
                for (int r = 0; r < this.loopView.Rows.Count; r++)
                {
                    m = true;
                    // Stops at the first cell containing the text; e.g. filter "FIC" keeps a row
                    // tagged "FIC-101". An empty filter matches every cell, so all hidden rows
                    // return.
                    for (int c = 0; c < this.loopView.Rows[r].Cells.Count && m; c++)
                    {
                        if (this.loopView.Rows[r].Cells[c].Value.ToString().ToUpper().Contains(text))
                        {
                            m = false;
                        }
                    }
                    if (m)
                    {
                        toBeHidden.Add(this.loopView.Rows[r]);
                        // The next row slides into index r, so r-- keeps it from being skipped.
                        this.loopView.Rows.RemoveAt(r);
                        r--;
                    }
                }

                //restores the hidden rows that match
                for (int r = 0; r < hiddenRows.Count; r++)
                {
                    m = false;

                    for (int c = 0; c < hiddenRows[r].Cells.Count && !m; c++)
                    {
                        if (hiddenRows[r].Cells[c].Value.ToString().ToUpper().Contains(text))
                        {
                            m = true;
                        }
                    }
                    if (m)
                    {
                        // Restored rows are appended, so after filtering the grid order can differ
                        // from the load order.
                        this.loopView.Rows.Add(hiddenRows[r]);
                        hiddenRows.RemoveAt(r);
                        r--;
                    }
                }
                // Rows hidden in this run are added after the restore pass, so they are not
                // checked again in the same run.
                hiddenRows.AddRange(toBeHidden);
            }
            catch (Exception ex)
            {
                // A null cell value, among other failures, ends up here as a message box and
                // leaves the filter half applied.
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region GUI methods

        /// <summary>
        /// used to remove items from the datagridview
        /// </summary>
        private void minusClick()
        {
            // Each selected row is removed and the file rewritten after each removal; afterwards
            // the buttons and header are brought in line.
            if (this.loopView.SelectedRows.Count != 0)
            {
                foreach (DataGridViewRow r in loopView.SelectedRows)
                {
                    removePID(r.Cells[0].Value + "");
                    using (FileStream pidsFile = new FileStream(Config.SessionSaveLocation + "\\User PIDs\\myPIDs.xml", FileMode.Create))
                    {
                        this.myPids.Save(pidsFile);
                    }
                }
                // Cleared explicitly before the selection handler re-runs and sets it again from
                // whatever remains selected.
                nextOk = false;
                this.HeaderPanel.UseAltText = !hasLoops();
                dataGridView1_SelectionChanged(null,null);
            }
        }

        private void deleteStrip_Click(object sender, EventArgs e)
        {
            // Confirmation shared by the menu item and the remove button.
            if (MessageBox.Show("Warning: deletion of a loop from the favorities list cannot be undone, are you sure you wish to proceed?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation).Equals(DialogResult.Yes))
            {
                minusClick();
            }
        }

        private void continueClick()
        {
            // Hands over to the owner only when a valid loop is selected.
            if (nextOk)
            {
                owner.ClickNext();
            }
        }

        private void continueStrip_Click(object sender, EventArgs e)
        {
            continueClick();
        }


        /// <summary>
        /// initializes the locations in the groupbox
        /// </summary>
        public void initLocations()
        {
            // Example: ClientSize 377x445, padding 3, HeaderPanel.Bottom 45 give Left 3, Top 48,
            // Width 371, Height 394; the saved anchors are put back afterwards.
            AnchorStyles a = this.groupBox1.Anchor;
            this.groupBox1.Anchor = AnchorStyles.None;
            groupBox1.Left = padding;
            groupBox1.Top = padding+this.HeaderPanel.Bottom;
            groupBox1.Width = this.ClientSize.Width - 2 * padding;
            groupBox1.Height = this.ClientSize.Height - 2 * padding - this.HeaderPanel.Bottom;
            this.groupBox1.Anchor = a;
        }

        /// <summary>
        /// if there is one selected index, then call the minus
        /// click method
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            // Routed through the menu handler so the button asks the same confirmation.
            deleteStrip_Click(sender, e);
        }

        private void saveAndContinueButton_Click(object sender, EventArgs e)
        {
            // Same path as the context menu's "Connect to Loop".
            continueStrip_Click(sender, e);
        }

        /// <summary>
        /// Used to deal with properties and events.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // Because this property hides the base one with new, this logic runs only when the
                // caller holds a favoritesPanel reference; showing resyncs the selection, hiding
                // on touch closes the keypad.
                if (value)
                    dataGridView1_SelectionChanged(null, null);
                else if (Config.Touch)
                    keyboard.killKeypad();
                base.Visible = value;
            }
        }


        /// <summary>
        /// Shared by the edit and copy buttons and both menu items; sender decides whether the
        /// dialog copies or edits.
        /// </summary>
        private void EditCopyFavoritesClickEvent(object sender, EventArgs e)
        {
            //Ensure there is one highlighted row to work with.
            if (loopView.SelectedRows.Count == 0)
                return;
            // Uses SelectedRows[0], not the last entry that the selection handler reads.
            LoopIdentificationBase idbase = loopView.SelectedRows[0].Cells[0].Tag as LoopIdentificationBase;
            // A selected row without an identification stops here with an exception.
            if (idbase == null) throw new Exception();

            //If this line throws an error, the favorite can't be used.
            TunerCommBase.Signature.LoopSignature Signature = idbase.Signature;

            //sets the text to tags that are registered to the data and for specific signatures
            foreach (KeyValuePair<string, string> pair in idbase.InputToResponse)
            {
                // Copies saved responses onto the signature's tags, only for keys the signature
                // knows.
                if (Signature.LoopTags.InputTextToTag.ContainsKey(pair.Key))
                    Signature.LoopTags.InputTextToTag[pair.Key].Tag = pair.Value;
            }
            if (Signature.LoopTags.InputTextToTag.ContainsKey("Loop ID:"))
                Signature.LoopTags.InputTextToTag["Loop ID:"].Tag = idbase.LoopId;

            //Determine position of the dialogue.
            Point pt = this.PointToScreen(loopView.Location);
            // Dialog opens below the grid's top left, lowered by the button height plus 10, e.g.
            // 32 + 10 = 42 px.
            pt.Y = pt.Y + btnAddFavorite.Height + 10;
            addedit.Location = pt;

            //Show dialog, pass in boolean flag to know if we are copying or editing.
            addedit.ShowDialog(idbase, sender == btnCopy || sender == cMnu_copyFavorite);

            //Handle the copy/edit result.
            if (!addedit.cancelled)
            {
                // Edit removes the original first so SaveLoops sees no conflict; copy keeps it, so
                // a copy with an unchanged tag goes to the Conflict dialog.
                if (sender != btnCopy && sender != cMnu_copyFavorite)
                    removePID(loopView.SelectedRows[0].Cells[0].Value + "");
                SaveLoops(new List<LoopIdentificationBase> { addedit.LoopIdent });
                loopView.ClearSelection();

                // Selects the last row, the one saveNewPID appends, which in turn runs the
                // selection handler.
                if (loopView.Rows.Count > 0)
                    loopView.Rows[loopView.Rows.Count - 1].Selected = true;
            }
        }
        #endregion

        private void btnAddFavorite_Click(object sender, EventArgs e)
        {
            //Determine position of the dialogue.
            Point pt = this.PointToScreen(loopView.Location);
            pt.Y = pt.Y + btnAddFavorite.Height + 10;
            addedit.Location = pt;
            addedit.ShowDialog();
            // A loop is saved only when the dialog was confirmed and produced an identification.
            if (!addedit.cancelled && addedit.LoopIdent != null)
            {
                SaveLoops(new List<LoopIdentificationBase> { addedit.LoopIdent });
                loopView.ClearSelection();
                if (loopView.Rows.Count > 0)
                    loopView.Rows[loopView.Rows.Count - 1].Selected = true;
            }
        }

        private void textBox1_Enter(object sender, EventArgs e)
        {
            if (Config.Touch)
            {
                Point pt = txt_Filter.PointToScreen(txt_Filter.ClientRectangle.Location);
                // Keypad is placed just below the box, shifted left by 800 minus the box width;
                // e.g. box at x=1000, width 179 gives x=379.
                keyboard.showKeypad(pt.X - (800 - txt_Filter.Width), pt.Y + txt_Filter.Height);
            }
        }

        private void txt_Filter_Leave(object sender, EventArgs e)
        {
            if (Config.Touch)
                keyboard.killKeypad();
        }

        private void cMnu_OpenLoopInNewWindow_Click(object sender, EventArgs e)
        {
            try
            {
                // Captured before the copy so the new window still gets the loop selected here.
                LoopIdentificationBase selectedLoop = Config.LoopIdentification;
                // The fresh copy is cleared of file and loop details so the new window starts
                // without them; the loop goes in as a separate argument.
                var c = Config.FreshCopy();
                c.OpenedFileName = "";
                c.LoopID = "";
                c.LoopDescription = "";
                c.LoopIdentification = null;
                // selectedRow is built with + "" and so is never null; with nothing selected it
                // throws, and the catch logs that.
                if(selectedRow!=null)
                    RibbonForm1.CreateTopLevelForm(c, MFG.FreshCopy(), null, true, selectedLoop);
            }
            catch (Exception ex)
            {
                errorLog.LogException(ex);
            }
        }

        private void loopView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.loopView.SelectedRows.Count == 0)
                return;
            // Double-click opens the context menu at the mouse position, only when a row is
            // selected.
            this.contextMenuStrip1.Show(this.loopView, e.Location);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Favorites are saved on disposal; any failure, for example when the panel was
                // never linked, is ignored so disposal still finishes.
                this.myPids.Save(Config.SessionSaveLocation+"\\User PIDs\\myPIDs.xml");
                
            }
            catch
            {
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
