using System;
using System.Collections.Generic;
using System.Threading;
using JalsaLia.Enums.Modeling;

namespace JalsaLia.ModelFit
{
    /// <summary>
    /// Holds one PV/CO time window and one fit result per ModelTypes value. ModelType chooses which
    /// result Status, FitParameters, RSquared, FitPV and LastException read. Fits run on a
    /// background thread and report through FitStatusChanged.
    /// </summary>
    public class WindowFit
    {
        public enum FitStatus
        {
            Ready = 0,
            Fitting = 2,
            Complete = 4,
            UserPlot = 5,
            Error = 6
        };

        public delegate void FitStatusChangedEventHandler(object sender, FitStatus Status);
        FitStatusChangedEventHandler fitStatusChangedEventHandler = null;

        #region Public Variables
        /// <summary>
        /// Static and shared by every instance; it holds the Tag last selected. Setting Selected to
        /// false leaves it unchanged.
        /// </summary>
        public static int SelectedFit = -1;
        public int SubsetNo = -1;
        public int Tag = -1;
        #endregion

        #region Private Variables
        private bool _selected = false;

        private DataTag RawPVTag;
        private DataTag RawCOTag;
        private DateTime wStart;
        private DateTime wEnd;

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                if (value)
                    SelectedFit = Tag;
                _selected = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// WindowStart and WindowEnd record the window this model's data was last prepared for;
        /// MinValue forces a reload on the next fit.
        /// </summary>
        private class WindowInfo
        {
            public WindowInfo(string TagName)
            {
                FitPV = new DataTag(0, TagName, 0, 100000);
            }

            public double[] Params;
            public double R2;
            public DataTag FitPV;
            public Exception lastException = null;
            public FitStatus Status = FitStatus.Ready;
            public DateTime WindowStart = DateTime.MinValue;
            public DateTime WindowEnd = DateTime.MinValue;
        }

        Dictionary<ModelTypes, WindowInfo> Fits;

        public TimeUnits DataTagTimeUnits = TimeUnits.Null;
        public TimeUnits DisplayTimeUnits = TimeUnits.Minutes;

        /// <summary>
        /// This constructor uses the given window start and end times to find the start and end indices
        /// in the PV data, and creates an empty fit for every model type.
        /// </summary>
        /// <param name="PVData">The RawPV to fit a model to</param>
        /// <param name="COData">The RawCO input signal</param>
        public WindowFit(DataTag PVData, DataTag COData, DateTime WindowStart, DateTime WindowEnd)
        {
            RawPVTag = PVData;
            RawCOTag = COData;

            wStart = WindowStart;
            wEnd = WindowEnd;

            RawPVTag.FindValue(wStart, out sIndex);
            RawPVTag.FindValue(wEnd, out eIndex);

            Fits = new Dictionary<ModelTypes, WindowInfo>();

            //Create initial objects.
            foreach (ModelTypes type in Enum.GetValues(typeof(ModelTypes)))
            {
                // One entry per enum value, so Fits[CurrentModelType] always has an entry for a
                // defined ModelTypes value.
                Fits.Add(type, new WindowInfo(type.ToString()));
            }
        }

        /// <summary>
        /// Updates our WindowFit object to use the passed in DataTags.  Prevents previous fits from being used.
        /// </summary>
        /// <param name="PVData">The RawPV to fit a model to</param>
        /// <param name="COData">The RawCO input signal</param>
        public void ChangeDataSource(DataTag PVData, DataTag COData)
        {
            ChangeDataSource(PVData, COData, false);
        }

        /// <summary>
        /// Updates our WindowFit object to use the passed in DataTags.  Prevents previous fits from being used.
        /// </summary>
        /// <param name="PVData">The RawPV to fit a model to</param>
        /// <param name="COData">The RawCO input signal</param>
        public void ChangeDataSource(DataTag PVData, DataTag COData, bool forceFitCancel)
        {
            // The check covers only the current model type's status. Any running fit thread is
            // aborted before the tags are swapped.
            if (!forceFitCancel && Status == FitStatus.Fitting)
                throw new Exception("Cannot change source data while fit is being performed");

            DoFitCancel();

            RawPVTag = PVData;
            RawCOTag = COData;

            //Reset the windows of our fits.
            foreach (WindowInfo wi in Fits.Values)
            {
                // The next FitModel call for any model type then reloads data through SetData
                // instead of reusing the old window.
                wi.WindowStart = DateTime.MinValue;
                wi.WindowEnd = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Retries until CompareExchange confirms no other thread replaced the delegate between the
        /// read and the write, so concurrent subscriptions are not lost.
        /// </summary>
        public event FitStatusChangedEventHandler FitStatusChanged
        {
            add
            {
                FitStatusChangedEventHandler oldValue, newValue;
                do
                {
                    oldValue = fitStatusChangedEventHandler;
                    newValue = (FitStatusChangedEventHandler)Delegate.Combine(oldValue, value);
                }
                while (oldValue != System.Threading.Interlocked.CompareExchange<FitStatusChangedEventHandler>(
                    ref fitStatusChangedEventHandler, newValue, oldValue));
            }

            remove
            {
                FitStatusChangedEventHandler oldValue, newValue;
                do
                {
                    oldValue = fitStatusChangedEventHandler;
                    newValue = (FitStatusChangedEventHandler)Delegate.Remove(oldValue, value);
                }
                while (oldValue != System.Threading.Interlocked.CompareExchange<FitStatusChangedEventHandler>(
                    ref fitStatusChangedEventHandler, newValue, oldValue));
            }
        }

        public FitStatus Status
        {
            get
            {
                return Fits[CurrentModelType].Status;
            }
            // Raises the event only on a change, on the calling thread. During a fit that is the
            // background thread, so handlers that touch Windows Forms controls must marshal to the
            // UI thread.
            private set
            {
                if (value != Fits[CurrentModelType].Status)
                {
                    Fits[CurrentModelType].Status = value;
                    if (fitStatusChangedEventHandler != null)
                        fitStatusChangedEventHandler(this, Fits[CurrentModelType].Status);
                }
            }
        }

        public double[] FitParameters
        {
            get
            {
                return Fits[CurrentModelType].Params;
            }
        }

        public Exception LastException
        {
            get
            {
                return Fits[CurrentModelType].lastException;
            }
            set
            {
                Fits[CurrentModelType].lastException = value;
            }
        }

        public double RSquared
        {
            get
            {
                return Fits[CurrentModelType].R2;
            }
        }

        public DataTag FitPV
        {
            get
            {
                return Fits[CurrentModelType].FitPV;
            }
        }

        Thread FitThread = null;
        /// <summary>
        /// The running fit is aborted first, so only the newest FitThread keeps working. forceFit
        /// is boxed here and unboxed in FitModel.
        /// </summary>
        public void FitModelOnSeparateThread(bool forceFit)
        {
            DoFitCancel();

            FitThread = new Thread(FitModel);
            FitThread.Start(forceFit);
        }

        public DateTime WindowStartTime
        {
            get
            {
                return wStart;
            }
            set
            {
                // The window differing from the recorded WindowStart makes the next FitModel call
                // reload data.
                if (value != wStart)
                {
                    DoFitCancel();
                    wStart = value;
                    RawPVTag.FindValue(wStart, out sIndex);
                    Status = FitStatus.Ready;
                }
            }
        }

        public DateTime WindowEndTime
        {
            get
            {
                return wEnd;
            }
            set
            {
                if (value != wEnd)
                {
                    DoFitCancel();
                    wEnd = value;
                    RawPVTag.FindValue(wEnd, out eIndex);
                    Status = FitStatus.Ready;
                }
            }
        }

        /// <summary>
        /// The Starting index for the dataset
        /// </summary>
        int sIndex = 0;
        public int StartIndex
        {
            get
            {
                return sIndex;
            }
        }

        /// <summary>
        /// The ending index for the dataset
        /// </summary>
        int eIndex = 0;
        public int EndIndex
        {
            get
            {
                return eIndex;
            }
        }

        /// <summary>
        /// This method will update FitPV.  It simply takes the values of NormalizedParams and SubsetData and runs model in an attempt to get the new result that will get
        /// stored in FitPV.  Does not compute SOS or the parameters.  Does not use a seperate thread.
        /// </summary>
        public void UpdatePlot()
        {
            double[] FitParams;

            // Stored Params are in display units, so they are renormalized with the multiplier
            // from the last completed fit before plotting.
            FitTools.ReNormalizeParams(CurrentModelType, NormalizedData, RawData, Fits[CurrentModelType].Params, out FitParams, timeMultiplier);
            FitTools.PlotData(CurrentModelType, RawData, NormalizedData, null, FitParams, Fits[CurrentModelType].FitPV, out Fits[CurrentModelType].R2);
            // The setter fires only on change, so an existing UserPlot status is reported again
            // directly.
            if (Status == FitStatus.UserPlot)
            {
                if (fitStatusChangedEventHandler != null)
                    fitStatusChangedEventHandler(this, FitStatus.UserPlot);
            }
            else
                Status = FitStatus.UserPlot;
        }

        private ModelTypes CurrentModelType = ModelTypes.FOPDT;
        public ModelTypes ModelType
        {
            get
            {
                return CurrentModelType;
            }
            set
            {
                // Switching model type does not start a fit; the properties then report the other
                // model's stored results.
                CurrentModelType = value;
            }
        }

        /// <summary>
        /// Restores the FitWindow to a given status, one fully calculated.  Assumes that the new data
        /// is the data we previously had for this status.  
        /// </summary>
        public void Restore(FitStatus toThisStatus, double[] Params, DateTime sIndex, DateTime eIndex)
        {
            // These parameters are the window times and shadow the index fields. The status is set
            // directly and always reported, even when unchanged.
            wStart = sIndex;
            wEnd = eIndex;
            FitTools.SetData(RawPVTag, RawCOTag, wStart, wEnd, RawData, NormalizedData);
            ForgetOtherWindows();
            Fits[CurrentModelType].Params = Params;
            UpdatePlot();            
            Fits[CurrentModelType].Status = toThisStatus;
            if (fitStatusChangedEventHandler != null)
                fitStatusChangedEventHandler(this, Fits[CurrentModelType].Status);
        }

        #endregion

        #region RevampedImplementation
        StandardData RawData = new StandardData();
        StandardData NormalizedData = new StandardData();
        /// <summary>
        /// Set by each full fit and reused by UpdatePlot; it is 1.0 until a fit completes.
        /// </summary>
        double timeMultiplier = 1.0;
        private void FitModel(object forceFit)
        {
            bool doForce = (bool)forceFit;
            ModelTypes fitType = CurrentModelType;
            WindowInfo fit = Fits[fitType];
            try
            {
                fit.lastException = null;

                bool tryToSkip = false;

                //Whenever our wStart or wEnd times change, make sure to recalculate our window.
                if (wStart != fit.WindowStart || wEnd != fit.WindowEnd)
                {
                    SetFitStatus(fit, FitStatus.Fitting);

                    ForgetOtherWindows();
                    fit.WindowStart = wStart;
                    fit.WindowEnd = wEnd;

                    FitTools.SetData(RawPVTag, RawCOTag, wStart, wEnd, RawData, NormalizedData);

                    //Do not try to skip if this happens
                }
                else
                    tryToSkip = doForce ? false : true;   //Don't skip the plot if the fit is forced.

                // If we are trying to skip the plot and we already have a calculated status, skip it.
                if (tryToSkip && (fit.Status == FitStatus.Complete || fit.Status == FitStatus.UserPlot))
                {
                    if (fitStatusChangedEventHandler != null)
                        fitStatusChangedEventHandler(this, fit.Status);
                }
                else
                {
                    SetFitStatus(fit, FitStatus.Fitting);

                    double[] NormFitParams;
                    FitTools.FitModel(fitType, NormalizedData, null, out NormFitParams);


                    //Now convert the fit params back to the time parameters before returning
                    //The final output should be in the units that the user is using for the DataTag
                    //to the minute.
                    timeMultiplier = 1;
                    //Convert to days first if we have the information.
                    if (DataTagTimeUnits != TimeUnits.Null)
                    {
                        timeMultiplier = FitTools.TimeConvert(timeMultiplier, DataTagTimeUnits, TimeUnits.Days);   //Convert our time multipler to days
                    }
                    timeMultiplier = FitTools.TimeConvert(timeMultiplier, TimeUnits.Minutes, DisplayTimeUnits);     //Convert our time multipler from minutes to our display units

                    // UnNormalizeParams multiplies both times by this multiplier and divides the
                    // gain by it.
                    FitTools.UnNormalizeParams(fitType, NormalizedData, RawData, NormFitParams, out fit.Params, timeMultiplier);

                    //Plot the fitted response
                    FitTools.PlotData(fitType, RawData, NormalizedData, null, NormFitParams, fit.FitPV, out fit.R2);

                    SetFitStatus(fit, FitStatus.Complete);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // An abort leaves the fitted model Ready with no exception recorded.
                fit.lastException = null;
                SetFitStatus(fit, FitStatus.Ready);
                if (FitThread == Thread.CurrentThread)
                    DoFitCancel();
            }
            catch (Exception e)
            {
                fit.lastException = e;
                SetFitStatus(fit, FitStatus.Error);
                if (FitThread == Thread.CurrentThread)
                    DoFitCancel();
            }
        }

        /// <summary>
        /// The data is shared, so no model may keep a record of a window other than wStart..wEnd.
        /// </summary>
        private void ForgetOtherWindows()
        {
            foreach (WindowInfo wi in Fits.Values)
                if (wi.WindowStart != wStart || wi.WindowEnd != wEnd)
                {
                    wi.WindowStart = DateTime.MinValue;
                    wi.WindowEnd = DateTime.MinValue;
                }
        }

        private void SetFitStatus(WindowInfo fit, FitStatus value)
        {
            if (value != fit.Status)
            {
                fit.Status = value;
                if (fitStatusChangedEventHandler != null)
                    fitStatusChangedEventHandler(this, value);
            }
        }

        /// <summary>
        /// Aborts again every 5 ms while the thread reports Running. A thread in any other state is
        /// not aborted, and the reference is dropped either way.
        /// </summary>
        private void DoFitCancel()
        {
            if (FitThread != null)
                while (FitThread.ThreadState == ThreadState.Running)
                {
                    FitThread.Abort();
                    Thread.Sleep(5);
                }
            FitThread = null;
        }
        #endregion
    }
}
