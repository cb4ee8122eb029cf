/*
 * Connects a tuning session to a Yokogawa OPC server. It reserves the loop by writing the tuner's
 * number into an OPMark tag, which a subscription handler keeps mirrored in OpMarkValue. ValuesOK
 * checks and claims that reservation. SendTuningsToSystem re-checks it before every write, and
 * Disconnect clears it. After items are added, three chained property reads fill in units, the
 * loop description and the block type before base.PostAddItems runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using OPC;
using OPC.Common;
using OPC.Data;
using OPCDA.NET;
using TunerCommBase;
using TunerCommBase.TestingHelpers;

namespace NorteVik
{
    public class YCAOPCComm : BaseOPCComm
    {
        /// <summary>
        /// Latest OPMark value seen from the server; zero means no one holds the reservation.
        /// </summary>
        private float OpMarkValue;
        bool writingOpMark = false;
        bool postWriteReadFlag = false;
        bool isSTC = false;
        private delegate bool ValOKDelegate();

        public YCAOPCComm()
        {
            InitializeComponent();
        }

        public bool OPMarkOK
        {
            get
            {
                YCAOPCCommConnectionParams P = p as YCAOPCCommConnectionParams;
                // True only when the connection parameters are YCA parameters and the last OPMark
                // value equals this tuner's number.
                return P != null && OpMarkValue == P.TunerOpMarkNumber;
            }
        }

        #region Comm Specific Overrides

        //Plates
        protected override void initializePlates(Object o, EventArgs e)
        {
            // Marshals onto the control's UI thread before creating the face plate and tuning
            // panel.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(initializePlates), o, e);
                return;
            }

            _facePlate = new OBBEVEXFacePlate(this);
            _tuningPanel = new OBBEVEXTuningPanel(this);
        }

        protected override bool ValuesOK()
        {
            YCAOPCCommConnectionParams ConnectParams = p as YCAOPCCommConnectionParams;
            
            // Ensure the optmark is ok
            if (OPMarkOK)
            {
                // A mark already equal to this tuner's number is treated as left over from an
                // earlier session, and the user chooses whether to go on.
                DialogResult a = MessageBox.Show("Previous session may not have closed successfully. The Loop\nis still set to Tuning Status. \n\nDo you want to continue ?", "csTuner", MessageBoxButtons.YesNo);
                if (a == DialogResult.No)
                {
                    return false;
                }
            }
            else if (OpMarkValue != 0)
            {
                MessageBox.Show("The OPMark for block: \"" + ConnectParams.LoopId + "\" is currently set \n to " + OpMarkValue + ".  It may currently be reserved for some other purpose.", "csTuner");
                return false;
            }

            // If everything is okay then write to the OPMark
            if (OpMarkValue == 0 && ConnectParams.CanChangeTunings)
            {
                // The mark is claimed only when it is free and tuning changes are allowed;
                // otherwise validation continues without writing it.
                writingOpMark = true;
                WriteValue(ConnectParams.OpMarkTagID, ConnectParams.TunerOpMarkNumber);
                return base.ValuesOK();
            }
            else
            {
                return base.ValuesOK();
            }
        }

        private void OpMarkWriteComplete(BGException ex, int[] something, OPCDA.NET.OPCWriteResult[] output, object tag)
        {
            writingOpMark = false;
        }

        protected override void AdditionalPreConnectionStuff()
        {
            YCAOPCCommConnectionParams p = this.p as YCAOPCCommConnectionParams;
            // Subscribing before the connection is made lets OpMarkValue be current by the time
            // ValuesOK runs.
            addTagToList(p.OpMarkTagID, OpMarkValueHandler);
        }

        protected override void PostAddItems()
        {
            // Starts the property chain with standard OPC DA property 100, engineering units, read
            // for PV, SP and CO in that order.
            YCAOPCCommConnectionParams p = this.p as YCAOPCCommConnectionParams;

            //get more properties
            server.GetProperties(new string[] { p.PVTag, p.SPTag, p.COTag }, true, new int[] { 100 }, null, gotProperties1);
        }
        private void gotProperties1(BGException ex, ItemProperties[] props, object tag)
        {
            // An error in the first or second step reports NoTags and ends the chain, so
            // base.PostAddItems is not reached.
            if (ex != null) { ConnectStatusInfo(StartupStatus.NoTags, ex.Message); return; }

            YCAOPCCommConnectionParams p = this.p as YCAOPCCommConnectionParams;

            // props[0], props[1] and props[2] follow the PV, SP and CO order of the request.
            LiveData.PropertyInfo = new LoopPropertyInfo() { PVUnits = props[0].Properties[0].Value.ToString(), SPUnits = props[1].Properties[0].Value.ToString(), COUnits = props[2].Properties[0].Value.ToString() };

            // Property 101, the item description, becomes the loop description.
            server.GetProperties(new string[] { p.LoopId }, true, new int[] { 101 }, null, gotProperties2);
        }
        private void gotProperties2(BGException ex, ItemProperties[] props, object tag)
        {
            if (ex != null) { ConnectStatusInfo(StartupStatus.NoTags, ex.Message); return; }

            YCAOPCCommConnectionParams p = this.p as YCAOPCCommConnectionParams;
            LiveData.PropertyInfo.LoopDescription = props[0].Properties[0].Value.ToString();

            // The block type is read with property ID 5203 and compared in the next step.
            server.GetProperties(new string[] { p.LoopId }, true, new int[] { 5203 }, null, gotProperties3);
        }
        // If this is a PID-STC block we need to inform the user about the block setting requirement
        private void gotProperties3(BGException ex, ItemProperties[] props, object tag)
        {
            // Unlike the earlier steps, an error here just leaves isSTC false and lets setup
            // finish.
            if (ex == null) { isSTC = props[0].Properties[0].Value.ToString() == "PID-STC"; }
            else { isSTC = false; }
            base.PostAddItems();
        }
        // Watch for changes to OP Mark
        private void OpMarkValueHandler(string TagName, int? bit, object value, DateTime TimeStamp, OPCDA.OPC_QUALITY_STATUS status)
        {
            // Parses the value through its string form, so the tag value must print as a number.
            OpMarkValue = float.Parse(value.ToString());
        }
        #endregion

        public override void SendTuningsToSystem(float PValue, float IValue, float DValue, bool writeToTuningLog)
        {
            YCAOPCCommConnectionParams p = this.p as YCAOPCCommConnectionParams;
            
            //Ensure the OPMark is still ok and show a warning dialog if it is not
            if (!OPMarkOK)
            {
                // Every send is refused once the reservation is no longer this tuner's.
                MessageBox.Show("The OPMark for block: \"" + p.LoopId + "\" is currently set \n to " + OpMarkValue + ".  It may currently be reserved for some other purpose.", "csTuner");
                return;
            }

            if (isSTC)
            {
                // For PID-STC blocks, declining this prompt cancels the whole send, and accepting
                // it writes -1 to the loop's STC item first.
                DialogResult a = MessageBox.Show("The PID-STC Block requires the STC parameter to be set to -1 to disable the Self-Tuning Function for csTUNER to successfully write new tuning parameters." + Environment.NewLine + Environment.NewLine + "Would you like csTUNER to set the STC Parameter to -1?", "Disable Self-Tuning Function for PID-STC Block?", MessageBoxButtons.YesNo);
                if (a == DialogResult.No)
                {
                    return;
                }
                WriteValue(p.LoopId + ".STC", -1);
            }
            

            // An empty block ID or script path turns that notification off.
            if (p.writeEventBlockID != "")
                WriteValue(p.writeEventBlockID, p.LoopId);


            if (p.writeEventScriptPath != "")
            {
                try
                {
                    // %t becomes the loop ID and %u the user name, with double quotes removed. For
                    // example, a loop ID of "L1" in quotes becomes L1. Any error starting the
                    // script is ignored.
                    string args = p.writeEventScriptArguments.Replace("%t", RemoveQuotes(p.LoopId)).Replace("%u", RemoveQuotes(p.UserName));
                    System.Diagnostics.Process.Start(p.writeEventScriptPath, args);
                }
                catch { }
            }

            // The base call always receives true for writeToTuningLog, whatever the caller passed.
            base.SendTuningsToSystem(PValue, IValue, DValue, true);
        }

        /// <summary>
        /// Writes a value to a tag as it is, unscaled (an empty ID).
        /// </summary>
        private void WriteValue(string Tag, object value)
        {
            WriteValue(Tag, value, "", null);
        }

        private static string RemoveQuotes(string value)
        {
            // Null is passed through unchanged.
            return value == null ? null : value.Replace("\"", "");
        }

        public override void Disconnect()
        {
            synchTimer.Enabled = false;
            YCAOPCCommConnectionParams ConnectParams = p as YCAOPCCommConnectionParams;

            //clear the OPMark
            if (OPMarkOK)
            {
                // Clears the mark, then polls every 10 ms, up to 1000 times (about 10 s), until
                // the subscription reports a different value, and disconnects either way.
                WriteValue(ConnectParams.OpMarkTagID, 0);
                int i = 0;
                while (OpMarkValue == ConnectParams.TunerOpMarkNumber && i < 1000)
                {
                    Thread.Sleep(10);
                    i++;
                }
            }
            
            base.Disconnect();
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.synchTimer)).BeginInit();
            this.SuspendLayout();
            // 
            // synchTimer
            // 
            this.synchTimer.Enabled = false;
            // 
            // YCAOPCComm
            // 
            this.DoubleBuffered = true;
            this.Name = "YCAOPCComm";
            ((System.ComponentModel.ISupportInitialize)(this.synchTimer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override IEnumerable<string> AllowedMfgCodes
        {
            // Only the Yokogawa manufacturer code is accepted.
            get { return new string[] { "mfgYokogawa" }; }
        }

        public override IComm FreshCopy()
        {
            // Returns a new, unconnected instance that shares no state with this one.
            return new YCAOPCComm(); ;
        }
    }
}
