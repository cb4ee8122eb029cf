/*
 * Holds the live state of one control loop: the PV, SP and CO data tags sized by maxPoints, the
 * PID terms and tag IDs, and the display limits for PV and CO. The limit getters choose between
 * user-set values and hardware limits according to LimitCO, useHardwareCOLimits and
 * useHardwareSetpointLimits, while the setters only ever write the stored values. Changing a
 * stored limit or a hardware flag raises PIDLimits_Changed, and changing the lookup name, directly
 * or through CurrentPIDType, raises PIDLookupName_Changed. Both events get a null sender from the
 * setters and a true sender from firePIDChange.
 */
using System;
using System.Timers;
using JalsaLia;

namespace TunerCommBase
{
    public class LiveData
    {
        bool _useHardwareSetpointLimits = false;
        /// <summary>
        /// Gets/sets whether, when using hardware limits, the hardware
        /// setpoint limits should be used (as opposed to the hardware
        /// CO limits)
        /// </summary>
        public bool useHardwareSetpointLimits
        {
            get
            {
                return _useHardwareSetpointLimits;
            }
            set
            {
                // Events fire only on an actual change, so assigning the current value again
                // raises nothing.
                bool changed = value != _useHardwareSetpointLimits;
                _useHardwareSetpointLimits = value;
                if (changed && PIDLimits_Changed != null)
                    PIDLimits_Changed(null, null);
            }
        }

        public event EventHandler ScalingChange;

        bool _useHardwareCOLimits = false;
        /// <summary>
        /// Gets/Sets whether to use hardware CO limits, if available, as opposed
        /// to using the actual setpoint or setpoint limits
        /// </summary>
        public bool useHardwareCOLimits
        {
            get 
            {
                return _useHardwareCOLimits;
            }
            set 
            { 
                bool changed = value != _useHardwareCOLimits;
                _useHardwareCOLimits = value;
                if (changed)
                {
                    if (PIDLimits_Changed != null) PIDLimits_Changed(null, null);
                    // ScalingChange gets the stored CO span divided by the hardware CO span, boxed
                    // as the sender: coMax 50, coMin 0 and a hardware range of 0..100 give 0.5. It
                    // reads the raw coMax and coMin fields, not the COMax and COMin getters, and
                    // equal hardware min and max give a float infinity or NaN.
                    if (ScalingChange != null)
                        ScalingChange((coMax - coMin) / (hardwareCOMax - hardwareCOMin), null);
                }
            }
        }
        /// <summary>
        /// Holds background information about the currently selected tuning.
        /// </summary>
        public PIDInfo CurrentPIDType
        {
            get { return curPID; }
            set 
            {
                curPID = value;
                // Assigning through pidLookupName rather than the field raises
                // PIDLookupName_Changed when the new tuning's name differs. A null value throws
                // here, after curPID has already been replaced.
                pidLookupName = curPID.pidLookupName; 
            }
        }

        public LoopPropertyInfo PropertyInfo=null;
        public event EventHandler PIDLimits_Changed;
        public event EventHandler PIDLookupName_Changed;
        public bool LimitCO = false;
        public float ControllerSampleTime;
        public float hardwareCOMin;
        public float hardwareCOMax;
        public float hardwareSPMin;
        public float hardwareSPMax;
        public DataTag PV; //Process variable, also known as the input signal
        public float PVMax
        {
            get
            {
                // The setter always writes pvMax, so a value set while hardware setpoint limits
                // are on is returned only once the flag is cleared.
                if (useHardwareSetpointLimits)
                    return hardwareSPMax;
                else
                    return pvMax;
            }
            set
            {
                bool changed = value != pvMax;
                pvMax = value;
                if (changed && PIDLimits_Changed != null)
                    PIDLimits_Changed(null, null);
            }
        }

        public float PVMin
        {
            get
            {
                if (useHardwareSetpointLimits)
                    return hardwareSPMin;
                else
                    return pvMin;
            }
            set
            {
                bool changed = value != pvMin;
                pvMin = value;
                if (changed && PIDLimits_Changed != null)
                    PIDLimits_Changed(null, null);
            }
        }

        public DataTag SP; //Setpoint
        public DataTag CO; //Controller output, also known as the controller value

        public float COMax
        {
            get
            {
                // Without LimitCO the stored coMax wins even when useHardwareCOLimits is set. With
                // LimitCO the result is hardwareCOMax or a fixed 100, and coMax is ignored.
                if (!LimitCO)
                    return coMax;
                if (useHardwareCOLimits)
                    return hardwareCOMax;
                else
                    return 100;
            }
            set
            {
                bool changed = value != coMax;
                coMax = value;
                if (changed && PIDLimits_Changed != null)
                    PIDLimits_Changed(null, null);
            }
        }

        public float COMin
        {
            get
            {
                // Mirrors COMax: with LimitCO but no hardware limits the floor is a fixed 0, which
                // gives a 0..100 range.
                if (!LimitCO)
                    return coMin;
                if (useHardwareCOLimits)
                    return hardwareCOMin;
                else
                    return 0;
            }
            set
            {
                bool changed = value != coMin;
                coMin = value;
                if (changed && PIDLimits_Changed != null)
                    PIDLimits_Changed(null, null);
            }
        }

        public string pidLookupName
        {
            get { return lookupName; }
            set { 
                bool changed = value != lookupName;
                lookupName = value;
                if(changed && PIDLookupName_Changed != null) PIDLookupName_Changed(null, null);
            }
        }

        public float ActionTerm, PTerm, ITerm, DTerm, FTerm;

        public int Mode;
        public string PVTagID;
        public string COTagID;
        public string SPTagID;

        public JalsaLia.ControllerSpecification.pid.ITuningInfo TuningInfo;

        public EventHandler AskForUpdates;

        public TimeSpan SampleTime = TimeSpan.FromSeconds(1);

        private float pvMax;
        private float pvMin;
        private float coMax;
        private float coMin;
        private string lookupName = "";
        private PIDInfo curPID;

        /// <summary>
        /// Notifies the program that we've changed this class's PID info without changing the name
        /// </summary>
        public void firePIDChange()
        {
            // Only one event fires. PIDLookupName_Changed takes precedence, and PIDLimits_Changed
            // is raised only when the name event has no subscribers. The sender is true rather
            // than null, so handlers can tell this call from a setter's.
            if (PIDLookupName_Changed != null) PIDLookupName_Changed(true, null);
            else if (PIDLimits_Changed != null) PIDLimits_Changed(true, null);
        }

        int maxPoints;
        public LiveData(int maxPoints, MFGInfo mfg)
        {
            // maxPoints must be stored before ResetTags runs, because it passes the value to every
            // new DataTag.
            this.maxPoints = maxPoints;
            ResetTags(mfg.PVLongName, mfg.COLongName, mfg.SPLongName);
        }

        public void ResetTags(string PVName, string COName, string SPName)
        {
            // Each call builds new DataTag objects, so code holding the previous PV, SP or CO
            // references keeps the old tags and their data.
            PV = new DataTag(0, PVName, 0, maxPoints);
            SP = new DataTag(0, SPName, 0, maxPoints);
            CO = new DataTag(0, COName, 0, maxPoints);
        }
    }
}
