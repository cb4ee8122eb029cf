/*
 * Fits process models to a window of PV and CO samples and keeps one saved result vector and
 * status per model type, so switching ModelType back to a finished model can reuse its result
 * instead of refitting. FitModelOnNewThread either replots a saved result at once or starts
 * GetModel on a worker thread. GetModel loads the window, fits, scales time-based values by the
 * ConvertOADate multiplier and plots. Model numbers 2, 14 and 15 use several candidate fits ranked
 * by ChooseBest; other models and user refits run the iterative FITTING loop. Status changes go
 * through myStatus, which copies them into the per-model state and raises FitStatusChanged on
 * whichever thread made the change. The VB6_ methods run the same steps one call at a time on
 * their own shared model objects, so they must be called in order.
 */
using JalsaLia;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalsaLia
{
    public partial class mFitDataTag : IDisposable
    {
        /// <summary>
        /// Chooses the multiplier kept in oaMultiplier; the ConvertOADate setter turns the choice
        /// into a factor from days to the chosen unit.
        /// </summary>
        public enum OAConversions : int
        { 
            /// <summary>
            /// No conversion
            /// </summary>
            None = 0,
            /// <summary>
            /// Convert to MS
            /// </summary>
            toMs=1,
            /// <summary>
            /// Convert to seconds
            /// </summary>
            toSec=2,
            /// <summary>
            /// Convert to minutes
            /// </summary>
            toMin=3,
            /// <summary>
            /// Convert to Hours
            /// </summary>
            toHr=4
        }

        /// <summary>
        /// Saved result of one model type: the result vector and the status it reached, so the
        /// status survives switching ModelType away and back.
        /// </summary>
        private class FitState 
        {
            public double[,] outputVector;
            public FitStatus Status;
            
       }
        /// <summary>
        /// One entry per model type that has been fitted, restored or given a vector. Changing
        /// StartIndex or EndIndex clears every entry.
        /// </summary>
        private Dictionary<JalsaLia.Enums.Modeling.ModelTypes, FitState> sStates = new Dictionary<JalsaLia.Enums.Modeling.ModelTypes, FitState>();
       
        private OAConversions convertOA = OAConversions.None;
        /// <summary>
        /// Factor from days to the unit chosen in ConvertOADate, 1 when no conversion is set. Time
        /// values in results are multiplied by it and per-time values are divided by it.
        /// </summary>
        private double oaMultiplier = 1;
        public string errorText = "";

        private bool _selected = false;
        public int SubsetNo = -1;

        public int Tag = -1;
        
        private int myFitID;

        /// <summary>
        /// PV and CO values at the first sample of the window, taken when the data source is set.
        /// They are cast to float first, so they keep only single precision.
        /// </summary>
        private double _pvss = 0, _coss = 0;
        
       
        private FitStatus _myStatus = FitStatus.Initializing;
        /// <summary>
        /// Backing delegate of FitStatusChanged; the add and remove accessors swap it with a
        /// compare-and-exchange.
        /// </summary>
        private FitStatusChangedEventHandler h;
        private int startIndex;
        private int endIndex;
        private DataTag rawPV;
        private DataTag rawCO;
        
       
        /// <summary>
        /// Threads started for the current fit, each paired with the model whose killFit flag
        /// Kill_Threads sets. The list is emptied on every reset.
        /// </summary>
        private List<mFitDataTag.ThreadKill> ThreadCollection = new List<ThreadKill>();
        

        public DataTag FitPV;
        public DataTag FitCO;

        public float[] graphX;
        public float[] graphY;

        public string statusText;

        /// <summary>
        /// Current model number; ModelType is this value cast to the enum, and SETKMOD overwrites
        /// it.
        /// </summary>
        private int KMOD;
        private int NUMROW;
        private int NINC;
        private int IG;
        private double[] T;
        private double[] U;
        private double[] YR;
        private double XLOW;
        private double XSECLOW;
        private double[] TI;
        private double[] YRI;
        private double TMIN;
        private double TMAX;
        private double UMIN;
        private double UMAX;
        private double YMIN;
        private double YMAX;
        private double YSS;
        private double USS;
        private double TINCAV;
        public double[] YA;
        private double FAC1;
        private double FAC2;

        private ModelOutParams _m;

        private double FOKP = 0;
        private double FOTP1 = 0;
        private double FOPDTKP = 0;
        private double FOPDTTP = 0;
        private double FOPDTDT = 0;
        /// <summary>
        /// Checked once early in GetModel, which then clears it and returns without fitting.
        /// </summary>
        private bool KillFit = false;
        /// <summary>
        /// Array filled by FINADEFI after each fit. Items 0 and 1 scale the user's values when a
        /// UserPlot result is refitted.
        /// </summary>
        private double[] userRefitInfo = null;
        public Exception lastException = null;
        

        /// <summary>
        /// Starts with model number 2 and status Ready, and registers the instance in Fits under a
        /// new id from totalCount. WindowStart must be a valid index into both data lists. The
        /// graph arrays cover the whole PV series, not just the window.
        /// </summary>
        public mFitDataTag(DataTag PVData, DataTag COData, int WindowStart, int WindowEnd)
        {
            KMOD = 2;
            startIndex = WindowStart;
            endIndex = WindowEnd;
            rawPV = PVData;
            rawCO = COData;
            _pvss = (float)rawPV.data[WindowStart];
            _coss = (float)rawCO.data[WindowStart];
            
            graphX = new float[rawPV.data.Count];
            graphY = new float[rawPV.data.Count];

            
            totalCount++;
            myFitID = totalCount;
            Fits.Add(myFitID, this);
            myStatus = FitStatus.Ready;
        }
        /// <summary>
        /// Only signals running fits to stop; the instance stays in Fits until the finalizer
        /// removes it.
        /// </summary>
        public void Dispose()
        {
           

            Kill_Threads();


        }
        public void ChangeDataSource(DataTag PVData, DataTag COData)
        {
            ChangeDataSource(PVData, COData, false);

        }
        /// <summary>
        /// Throws while a fit, initialisation or plot is in progress unless forceFitCancel is true,
        /// in which case running fits are flagged to stop. The window indexes are kept, and _pvss
        /// and _coss are read again from the new data at startIndex.
        /// </summary>
        public void ChangeDataSource(DataTag PVData, DataTag COData,bool forceFitCancel)
        {
            if (!forceFitCancel && (myStatus == FitStatus.Fitting || myStatus == FitStatus.Initializing || myStatus == FitStatus.Plotting))
                throw new Exception("Cannot change source data while fit is being performed");

            Kill_Threads();

            rawPV = PVData;
            rawCO = COData;
            _pvss = (float)rawPV.data[startIndex];
            _coss = (float)rawCO.data[startIndex];
            
            graphX = new float[rawPV.data.Count];
            graphY = new float[rawPV.data.Count];
        }

        /// <summary>
        /// Removes the instance from Fits when it is collected, so ids of dead fits do not stay
        /// registered.
        /// </summary>
        ~mFitDataTag()
        {
           if(Fits.ContainsKey(myFitID))
                Fits.Remove(myFitID);
        }

        /// <summary>
        /// Rebuilds a finished fit from a saved vector without fitting again. It prepares the data
        /// and model the same way as VB6_SETKMOD followed by VB6_INITDIG, including lowering NUMROW
        /// by one after INITDIG. The vector is cloned, so later changes by the caller do not reach
        /// the saved state.
        /// </summary>
        public void Restore(FitStatus toThisStatus, double[,] oVector, int sIndex, int eIndex)
        {
            startIndex = sIndex;
            endIndex = eIndex;
            NewSetDATA();

            MRQParams mrq = new MRQParams();
            _m = new ModelOutParams(NUMROW);
            
            SETKMOD(KMOD, _m);
            _m.KMOD = KMOD;
            INITDIG(1, mrq, _m);
            // The outputVector setter creates the state for the current ModelType if it is
            // missing, so sStates[ModelType] exists on the next lines.
            outputVector = (double[,])oVector.Clone();

            _m.NUMROW--;


            UpdatePlot();
            
            // Sets the field directly rather than through myStatus. The state entry is then
            // written and the event raised even when the status is Ready or has not changed.
            _myStatus = toThisStatus;
            sStates[ModelType].Status = _myStatus;
            if (h != null)
                h(this, _myStatus);
        }
        public OAConversions ConvertOADate
        {
            get
            {
                return convertOA;
                    
            }
            // OA dates count days, so the factors are seconds, minutes or hours per day. For
            // milliseconds it is 86,400 × 1000 = 86,400,000, which still fits in an int. Any other
            // value leaves the factor at 1.
            set
            {

                convertOA = value;
                oaMultiplier = 1;
                switch (convertOA) 
                {
                    case OAConversions.toMs:
                        oaMultiplier = 86400*1000;
                        break;
                    case OAConversions.toSec:
                        oaMultiplier = 86400;
                        break;
                    case OAConversions.toMin:
                        oaMultiplier = 1440;
                        break;
                        case OAConversions.toHr:
                        oaMultiplier = 24;
                        break;
                   
                
                }

                
            }
        }
        /// <summary>
        /// When equal to true, this FIT is the currently selected fit in the collection of fits
        /// </summary>
        public bool Selected
        { 
            get { return _selected;}
            // Setting true makes this fit's Tag the SelectedFit; setting false only clears the
            // flag here.
            set
            {
                if(value)
                    SelectedFit = Tag;
                _selected = value;
            
            }
        }

        public int FitID
        {
            get { return myFitID; }



        }

        public int StartIndex
        {
            get
            {
             return startIndex;

            }
            // Any change to the window discards every saved model state and stops running fits.
            // The new index is applied only after the reset.
            set 
            {
                if (value != startIndex)
                {
                    Reset_Fit();
                    sStates.Clear();
                    startIndex = value;

                }

            }
        }
        public int EndIndex
        {
            get
            {
                return endIndex;

            }
            set 
            {
                if (value != endIndex)
                {
                    Reset_Fit();
                    sStates.Clear();
                    endIndex = value;
                }

            }
        }
        /// <summary>
        /// Stops running fits, returns to Ready and clears RSquared to NaN. Because myStatus skips
        /// Ready, saved per-model statuses keep their old values.
        /// </summary>
        private void Reset_Fit()
        {
           

            Kill_Threads();
            myStatus = FitStatus.Ready;
            _r2 = double.NaN;

        }

        /// <summary>
        /// Stopping is cooperative: only threads whose state is exactly Running get their model's
        /// killFit flag set. No thread is aborted or joined here, and the list is emptied
        /// afterwards.
        /// </summary>
        private void Kill_Threads()
        {
            for (int i = 0; i < ThreadCollection.Count; i++)
            {
                if (ThreadCollection[i] != null)
                {
                    System.Threading.Thread t = ThreadCollection[i].thread;

                    if (t.ThreadState == System.Threading.ThreadState.Running)
                    {

                        if (ThreadCollection[i].m != null)
                            ThreadCollection[i].m.killFit = true;

                    }
                
                }
            }
            ThreadCollection.Clear();
        }

        public event FitStatusChangedEventHandler FitStatusChanged
        {
            // Lock-free subscribe: builds the combined delegate and retries while another thread
            // has changed h since it was read.
            add
            {
                FitStatusChangedEventHandler handler = h;
                FitStatusChangedEventHandler oldHandler;
                do
                {
                    oldHandler = handler;
                    FitStatusChangedEventHandler newHandler = oldHandler + value;
                    handler = System.Threading.Interlocked.CompareExchange<FitStatusChangedEventHandler>(ref h, newHandler, oldHandler);
                }
                while (!object.ReferenceEquals(handler, oldHandler));
            }
            remove
            {
                FitStatusChangedEventHandler handler = h;
                FitStatusChangedEventHandler oldHandler;
                do
                {
                    oldHandler = handler;
                    FitStatusChangedEventHandler newHandler = oldHandler - value;
                    handler = System.Threading.Interlocked.CompareExchange<FitStatusChangedEventHandler>(ref h, newHandler, oldHandler);
                }
                while (!object.ReferenceEquals(handler, oldHandler));
            }
        }

        /// <summary>
        /// Retrieves the status of the model
        /// </summary>
        public FitStatus myStatus
        {
            get { return _myStatus; }
            // Acts only on a real change. Any status other than Ready is also stored on the
            // current model's saved state. Handlers run on the thread that set the status, which
            // may be a fit worker.
            private set 
            {
                if (value != _myStatus)
                {
                    _myStatus = value;

                    if (sStates.ContainsKey(ModelType) && value != FitStatus.Ready)
                        sStates[ModelType].Status = _myStatus;

                    if(h != null)
                        h(this, _myStatus);
                
                }
            
            
            }
        }

        /// <summary>
        /// Reads and writes the saved vector of the current ModelType. The getter returns null when
        /// that model has no state yet. The setter creates a state carrying the current status.
        /// </summary>
        public double[,] outputVector
        {
            get 
            {
                if (sStates.ContainsKey(ModelType))
                    return sStates[ModelType].outputVector;
                else
                    return null;
            
            }
            set
            {
                if (!sStates.ContainsKey(ModelType))
                    sStates.Add(ModelType, new FitState() { outputVector = value, Status = this.myStatus });
                else
                    sStates[ModelType].outputVector = value;

               
            }
        }

        public JalsaLia.Enums.Modeling.ModelTypes ModelType
        {
            get { return (JalsaLia.Enums.Modeling.ModelTypes)KMOD; }
            // Switching models while a fit is not Ready resets everything unless the target model
            // already has a Complete or UserPlot state to show. Switching while Ready never
            // resets.
            set 
            {
                if ((int)value != KMOD)
                {
                    if (myStatus != FitStatus.Ready)
                    {

                        if (sStates.ContainsKey(value))
                        {
                            if (sStates[value].Status != FitStatus.Complete && sStates[value].Status != FitStatus.UserPlot)
                                Reset_Fit();

                        }
                        else
                            Reset_Fit();


                    }
                    KMOD = (int)value;

                }
            }
        }

       
        bool i;
        /// <summary>
        /// When true and the model is 14, GetModel also fits model 15 and saves both results.
        /// </summary>
        public bool FitBothIntegratingModels
        {
            get{ return i;}
            set { i = value; }
        }

        public void FitModelOnNewThread()
        {
            FitModelOnNewThread(false);



        }
        /// <summary>
        /// This methods fits the current model on a seperate thread and raises it's data when complete
        /// </summary>
        public void FitModelOnNewThread(bool refit)
        {
          
            Reset_Fit();


            // A saved Complete result, or a saved UserPlot result when no refit is asked for, is
            // only replotted on the calling thread. The status shows Plotting during the replot
            // and then returns to the saved status.
            if (outputVector != null
                    
                    &&
                    (
                    (sStates[ModelType].Status == FitStatus.Complete)
                    || 
                    (
                    (sStates[ModelType].Status == FitStatus.UserPlot
                    ) && !refit)))
            { 
            
                FitStatus oldStat = sStates[ModelType].Status;
                myStatus = FitStatus.Plotting;

                _m.KMOD = (int)ModelType;
                newPLOTDATA(_m, false);
                myStatus = oldStat;
            }
            else
            {
                // The pair records the current _m; GetModel later replaces it with the model it
                // builds. Reset_Fit has emptied the list, so this pair is at index 0.
                myThread = new System.Threading.Thread(GetModel);
                ThreadCollection.Add(new ThreadKill() { thread = myThread, m = _m });
                myThread.Start(refit);
            }
        }

        System.Threading.Thread myThread;

        double _r2;
        public double RSquared { get { return _r2; } }
        /// <summary>
        /// Chooses among candidate fits whose R2 has been set. Each good candidate scores R2 + 1 −
        /// PARAM[5] / NUMROW. With NUMROW 100, R2 0.90 and PARAM[5] 10 give 1.80, which beats R2
        /// 0.93 and PARAM[5] 40 at 1.53. A second ranking keeps only candidates with PARAM[2] below
        /// 1 and PARAM[5] below half of NUMROW. That ranking decides the result and falls back to
        /// the overall best when no candidate qualifies. The model number is read from _m, not from
        /// the candidates.
        /// </summary>
        ModelOutParams ChooseBest (ModelOutParams[] q)
        {
            bool[] good = new bool[q.Length];
            int nBad=0;
            for(int i = 0; i < q.Length;i++)
            {
                if (q[i].myException != null)
                {
                    good[i] = false;
                    nBad++;
                
                }
                else
                    good[i] = true;
            
            }

            // When every candidate failed, the first candidate's exception is rethrown to the
            // caller.
            if (nBad == q.Length)
            {
                throw q[0].myException;
            
            }


            // Gives the first candidate a 0.05 R2 bonus for models 14 and 15. For model 14 the
            // bonus is taken off again before returning; for model 15 it stays.
            if (_m.KMOD == 14 || _m.KMOD == 15)
            {
                q[0].R2 += .05;
            }


            double preferGain = _m.NUMROW / 2.0;

            double bestR2 = double.MinValue;
            double bestR2_untame = double.MinValue;
            int bestnR2 = 0;
            int bestnR2_untame = -1;

            double maxR2 = _m.NUMROW;
            double penalty;
            double best_penalty_untame = 0;
            double best_penalty = 0;
            for (int i = 0; i < q.GetUpperBound(0)+1; i++)
            {
                if (good[i])
                {

                    // The first good candidate always becomes best, because its R2 minus
                    // double.MinValue is far larger than any penalty difference.
                    penalty = 1 - q[i].p.PARAM[5, _m.KMOD] / (double)_m.NUMROW;
                    if (q[i].R2 - bestR2 > best_penalty - penalty)
                    {
                        bestR2 = q[i].R2;
                        best_penalty = penalty;
                        bestnR2 = i;
                    }
                    if (q[i].R2 - bestR2_untame > best_penalty_untame - penalty && q[i].p.PARAM[2, _m.KMOD] < 1.0 && q[i].p.PARAM[5, _m.KMOD] < preferGain)
                    {
                        bestR2_untame = q[i].R2;
                        best_penalty_untame = penalty;
                        bestnR2_untame = i;
                    }
                }
            }
            if (bestnR2_untame == -1)
            {
                bestnR2_untame = bestnR2;
                best_penalty_untame = best_penalty;
            }

            
            
                // For model 2, candidates 6 and 7 must exist. If either comes within 0.05 R2 of
                // the chosen one, the higher of the two wins, and its PARAM[5] is truncated into
                // DeadArraySize.
                if (_m.KMOD == 2)
                {
                    if (q[6].R2 > q[bestnR2_untame].R2 - 0.05 || q[7].R2 > q[bestnR2_untame].R2 - 0.05)
                    {
                        if (q[6].R2 > q[7].R2)
                        {
                            bestnR2_untame = 6;
                            q[6].DeadArraySize = (int)q[6].p.PARAM[5, _m.KMOD];
                        }
                        else
                        {
                            bestnR2_untame = 7;
                            q[7].DeadArraySize = (int)q[7].p.PARAM[5, _m.KMOD];
                        }
                    }


                }
                else if (_m.KMOD == 14)
                {
                    q[0].R2 -= .05;
                
                }
            
            
           
            return q[bestnR2_untame];
        
        
        }
        /// <summary>
        /// Worker entry point; the argument must be a boxed bool that says whether this is a refit.
        /// Every failure is caught here and ends the thread.
        /// </summary>
        public void GetModel(object thisIsARefit)
        {
            try
            {

                bool bIsRefit = (bool)thisIsARefit;

                // Same replot shortcut as FitModelOnNewThread, for callers that start GetModel
                // directly.
                if (outputVector != null 
                    
                    &&
                    (
                    (sStates[ModelType].Status == FitStatus.Complete)
                    || 
                    (
                    (sStates[ModelType].Status == FitStatus.UserPlot
                    ) && !bIsRefit)))
                { 
                FitStatus oldStat = sStates[ModelType].Status;
                myStatus = FitStatus.Plotting;
                _m.KMOD = (int)ModelType;
                newPLOTDATA(_m, false);
                myStatus = oldStat;
                return;
                }


                lastException = null;
                errorText = "";

                NewSetDATA();
                // UMIN and UMAX come from NewSetDATA. A CO that never moves in the window cannot
                // be fitted, and the gain scaling below would divide by zero.
                if (UMIN == UMAX)
                    throw new Exception("MV is Constant");

                // Only row 1 of this 2 by 16 vector is used. Columns 2 and 3 are flags, and 5, 6,
                // 7 and 9 hold model parameters.
                double[,] CurrentModelVector = new double[2, 16];

                int iconv = 0;

                double[] testing = new double[6];
                MRQParams mrq = new MRQParams();

                _m = new ModelOutParams(NUMROW);

               
                if (KillFit == true)
                {
                    KillFit = false;
                    return;
                }

                // Points the running thread's entry at the new model so Kill_Threads flags the
                // model this fit actually uses.
                if(ThreadCollection.Count > 0)
                    ThreadCollection[0].m = _m;

                // A user refit happens only when the saved result is a UserPlot and FINADEFI has
                // run before. It keeps the status unchanged instead of showing Fitting.
                _m.userIG = outputVector != null && userRefitInfo != null && sStates[ModelType].Status == FitStatus.UserPlot;

                if(!_m.userIG)
                    myStatus = FitStatus.Fitting;
                // For a combined fit, SETKMOD prepares model 15. KMOD goes back to 14 inside the
                // loop, so ModelType reports 14 while _m fits 15.
                bool both = this.FitBothIntegratingModels && KMOD == 14;
                if (both)
                    KMOD = 15;
                SETKMOD(KMOD, _m);

                double[] tsamp1 = new double[1];
                double[] tsamp2 = new double[1];

                int myNSing = 0;
                int IG = 1;
                bool fitAgain = true;
                while (fitAgain)
                {
                    fitAgain = false;
                    _m.KMOD = KMOD;
                    if(both)
                        KMOD = 14;

                    INITDIG(IG, mrq, _m);

                    _m.coSS = USS;
                    _m.pvSS = YSS;
                    _m.TMAX = TMAX;
                    _m.TMIN = TMIN;
  
    
                    // Model 2 and model 14 use candidate fits unless the user supplied starting
                    // values; model 15 always does. These paths return early and skip the FITTING
                    // loop.
                    if(((!_m.userIG && (_m.KMOD == 2 || _m.KMOD == 14) )|| _m.KMOD == 15))
                    { 
                        ModelOutParams[] q;
                        if(_m.KMOD == 2)
                            q = Fit_NssFOPDT(_m, mrq);
                        else if(_m.KMOD == 15)
                            q = newSOPDTCOss(_m);
                        else
                            q= newFOPDTCOss(_m, mrq);

                        
          


                        ModelOutParams best = ChooseBest(q);
                        // The best candidate's parameters 1, 2, 3 and 5 go into columns 5, 6, 7
                        // and 9 before FINADEFI turns them into the stored form.
                        CurrentModelVector[1, 2] = 1;
                        CurrentModelVector[1, 3] = 1;
                        CurrentModelVector[1, 5] = best.p.PARAM[1, _m.KMOD];
                        CurrentModelVector[1, 6] = best.p.PARAM[2, _m.KMOD];
                        if(_m.KMOD == 15)
                        CurrentModelVector[1, 7] = best.p.PARAM[3, _m.KMOD];
                        CurrentModelVector[1, 9] = best.p.PARAM[5, _m.KMOD];
                        
                        FINADEFI(CurrentModelVector, testing, tsamp1, tsamp2, best);

                        userRefitInfo = testing;


                        // Column 9 is always multiplied by oaMultiplier. Column 5 of models 14 and
                        // 15 is divided instead, while columns 6 of the other models and 7 of
                        // model 15 are multiplied.
                        if (_m.KMOD == 14)
                        {
                            CurrentModelVector[1, 5] /= oaMultiplier;

                        }
                        else if (_m.KMOD == 15)
                        {
                            CurrentModelVector[1, 5] /= oaMultiplier;
                            CurrentModelVector[1, 7] *= oaMultiplier;

                        }
                        else
                        {
                            CurrentModelVector[1, 6] *= oaMultiplier;
                        }
                        CurrentModelVector[1, 9] *= oaMultiplier;

                        // The model 15 result is stored only if no state exists for it yet. The
                        // plot then shows the model 14 state, which newSOPDTCOss has ensured
                        // exists, and the status ends Complete.
                        if (both)
                        {

                            if (!sStates.ContainsKey(JalsaLia.Enums.Modeling.ModelTypes.SOPDTintCO))
                                sStates.Add(JalsaLia.Enums.Modeling.ModelTypes.SOPDTintCO, new FitState() { outputVector = CurrentModelVector, Status = FitStatus.Complete });

                            KMOD = 14;
                            
                            FitStatus oldStat = sStates[ModelType].Status;
                            myStatus = FitStatus.Plotting;
                            _m.KMOD = (int)ModelType;
                            newPLOTDATA(_m, false);
                            myStatus = FitStatus.Complete;


                        }
                        else
                        {
                            outputVector = CurrentModelVector;
                            newPLOTDATA(best);
                        }
                        

                        return;
                    }

                    // The user's values are scaled into the fitter's units: gain by CO span over
                    // PV span, times by TMAX − TMIN after oaMultiplier is taken off. With a CO span
                    // of 10 and a PV span of 5, a gain of 1.5 becomes 3. userRefitInfo comes from an
                    // earlier FINADEFI.
                    if (_m.userIG)
                    {
                        CurrentModelVector = (double[,])outputVector.Clone();
                        
                        double dtuu = TMAX - TMIN;
                        double yuuminusc = userRefitInfo[1] - userRefitInfo[0];
                        if (_m.KMOD == 14)
                        {
                            CurrentModelVector[1, 5] = CurrentModelVector[1, 5] * oaMultiplier * (dtuu * (UMAX - UMIN) / (YMAX - YMIN));
                            CurrentModelVector[1, 6] = (CurrentModelVector[1, 6] - UMIN) / (UMAX - UMIN);
                            CurrentModelVector[1, 9] = CurrentModelVector[1, 9] / oaMultiplier / (yuuminusc * dtuu);
                            
                        }
                        else
                        {
                            CurrentModelVector[1, 5] = CurrentModelVector[1, 5] * ((UMAX - UMIN) / (YMAX - YMIN));
                            CurrentModelVector[1, 6] = CurrentModelVector[1, 6] / oaMultiplier / dtuu;
                            CurrentModelVector[1, 9] = CurrentModelVector[1, 9] / oaMultiplier / (yuuminusc * dtuu);
                        }

                    }
                    // The last argument tells INITGUE to start from the user's scaled values (1)
                    // rather than its own guesses (0).
                    INITGUE(CurrentModelVector, ref myNSing, testing, _m.userIG ? 1: 0, mrq, _m);
                    int k = 0;
                    int I = 1;

                    bool useAdjustableMin = true;
                    _m.doSlopes = true;

                    // Calls FITTING up to 299 times until iconv reports convergence. A first
                    // convergence with IG 1 starts the whole pass again with IG 2. If FITTING
                    // never converges, the last values are still finished and stored.
                    for (int myNBK = 1; myNBK < 300 && useAdjustableMin; myNBK++)
                    {
                        
                        
                        
                        k = myNBK;
                        I = myNSing;
                       
                        FITTING(CurrentModelVector, ref iconv, ref k, ref I, mrq, _m);


                        if (iconv == 1)
                        {
                            
                            // Only the automatic path does the second pass. User refits and IG 2
                            // stop at their first convergence.
                            if (IG == 1 && !_m.userIG)
                            {
                                IG = 2;
                                iconv = 0;
                                fitAgain = true;


                                break;
                            }
                            useAdjustableMin = false;


                        }
                    }
                }

                FINADEFI(CurrentModelVector, testing, tsamp1, tsamp2, _m);
                userRefitInfo = testing;
                outputVector = CurrentModelVector;

                // Model 14 divides column 5. Other models multiply columns 6, 7 and 8. Column 9 is
                // always multiplied, matching the candidate path.
                if (_m.KMOD == 14)
                {
                    outputVector[1, 5] /= oaMultiplier;
                }
                else
                {
                    outputVector[1, 6] *= oaMultiplier;
                    outputVector[1, 7] *= oaMultiplier;
                    outputVector[1, 8] *= oaMultiplier;
                }
                outputVector[1, 9] *= oaMultiplier;

               
                newPLOTDATA(_m);



            }
            catch (Exception y)
            {
                // A stop asked for through killFit, or an exception whose message is "FIT KILLED"
                // in any case, returns to Ready without recording an error.
                if ((_m != null && _m.killFit) ||
                    (y.Message.ToUpper() == "FIT KILLED"))
                {

                    myStatus = FitStatus.Ready;
                }
                else
                {
                    errorText = y.Message;
                    lastException = y;
                    myStatus = FitStatus.Error;
                }
                // Ends the worker thread after the status is set, so nothing after the fit runs on
                // this thread.
                System.Threading.Thread.CurrentThread.Abort();
            
            }
        
        }

        public void VB6_SetData()
        {

            NewSetDATA();
        }

        /// <summary>
        /// Model and fitter state shared by the VB6_ methods; the calls must follow the order
        /// SetData, SETKMOD or INITDIG, INITGUE, FITTING, FINADEFI, PLOTDATA.
        /// </summary>
        ModelOutParams vb6m; MRQParams vb6mrq;
        public void VB6_SETKMOD(int KMOD)
        {
            vb6m = new ModelOutParams(NUMROW);
            vb6mrq = new MRQParams();
            SETKMOD(KMOD, vb6m);
            vb6m.KMOD = KMOD;


        }
        /// <summary>
        /// Creates the shared model for the current KMOD if VB6_SETKMOD was skipped. NUMROW is then
        /// lowered by one, as Restore does.
        /// </summary>
        public void VB6_INITDIG(int IG)
        {
            if (vb6m == null)
                VB6_SETKMOD(KMOD);

            INITDIG(IG, vb6mrq, vb6m);
            vb6m.NUMROW -= 1;
        }
        /// <summary>
        /// Needs the shared model from VB6_SETKMOD or VB6_INITDIG, and copies the steady-state
        /// values and time range of the loaded data into it.
        /// </summary>
        public void VB6_INITGUE(ref double[,] CurrentModelVector, ref int myNSing, ref double[] testing, ref int userIG)
        {
            vb6m.coSS = USS;
            vb6m.pvSS = YSS;
            vb6m.TMAX = TMAX;
            vb6m.TMIN = TMIN;

            INITGUE(CurrentModelVector, ref myNSing, testing, userIG, vb6mrq, vb6m);
        }
        public void VB6_FITTING(ref double[,] CurrentModelVector, ref int iconv, int I, int myNSing)
        {
            int k = I;
            int i = myNSing;
            FITTING(CurrentModelVector, ref iconv, ref k, ref i, vb6mrq, vb6m);
        }
        public void VB6_FINADEFI(ref double[,] CurrentModelVector, ref double[] testing, double TimeStamp1, double TimeStamp2)
        {
            double[] tsamp1 = new double[1];
            double[] tsamp2 = new double[1];
            tsamp1[0] = TimeStamp1;
            tsamp2[0] = TimeStamp2;
            FINADEFI(CurrentModelVector, testing, tsamp1, tsamp2, vb6m);
            TimeStamp1 = tsamp1[0];
            TimeStamp2 = tsamp2[0];
        }
        /// <summary>
        /// Stores the vector as the saved result of the current ModelType before plotting.
        /// </summary>
        public void VB6_PLOTDATA(ref double[,] CurrentModelVector)
        {
            outputVector = CurrentModelVector;
            newPLOTDATA(vb6m);

        }

        /// <summary>
        /// Also changes this instance's KMOD and so its ModelType. It clears parameters 1 to 6 in
        /// the model's column and sets MODNUM to 1 for models 1 to 4 and 11 and up, otherwise 2.
        /// NUMPAR comes from the table below, and an unlisted number keeps the old NUMPAR.
        /// </summary>
        void SETKMOD(int xKMOD, ModelOutParams m)
        {
            KMOD = xKMOD;
            statusText = "";
            for (int i = 1; i <= 6; i++)
                m.p.PARAM[i, KMOD] = 0;

            if ((KMOD <= 4) || (KMOD >= 11))
            {
                m.MODNUM = 1;

            }
            else
            {
                m.MODNUM = 2;

            }
            switch (KMOD)
            {
                case 1:
                    m.NUMPAR = 2;
                    break;
                case 2:
                    m.NUMPAR = 3;
                    break;
                case 3:
                    m.NUMPAR = 2;
                    break;
                case 4:
                    m.NUMPAR = 3;
                    break;
                case 5:
                    m.NUMPAR = 3;
                    break;
                case 6:
                    m.NUMPAR = 4;
                    break;
                case 7:
                    m.NUMPAR = 4;
                    break;
                case 8:
                    m.NUMPAR = 5;
                    break;
                case 9:
                    m.NUMPAR = 3;
                    break;
                case 10:
                    m.NUMPAR = 4;
                    break;
                case 11:
                    m.NUMPAR = 2;
                    break;
                case 12:
                    m.NUMPAR = 3;
                    break;
                case 13:
                    m.NUMPAR = 2;
                    break;
                case 14:
                    m.NUMPAR = 3;
                    break;
                case 15:
                    m.NUMPAR = 4;
                    break;
                
            }


            // Models 2, 13, 14 and 15 are marked as not oldFit; every other number is oldFit.
            m.oldFit = (KMOD != 2 && KMOD != 13 && KMOD != 14 && KMOD != 15);
        }

        /// <summary>
        /// Builds model 15 candidates from model 14 fits. The model 14 candidates are fitted first;
        /// if no model 14 state is saved yet, the best one is finished and stored as Complete. Each
        /// candidate is then refined as model 15 on its own thread. The same array is returned
        /// after all threads join, with failures kept in each myException.
        /// </summary>
        ModelOutParams[] newSOPDTCOss(ModelOutParams m)
        {

            ModelOutParams nullMod = m.Clone();
            MRQParams mrq = new MRQParams();
            nullMod.KMOD = 14;
            nullMod.MA = 5;
            nullMod.NUMPAR = 3;

            ModelOutParams[] x = newFOPDTCOss(nullMod, mrq);
            if (!sStates.ContainsKey(JalsaLia.Enums.Modeling.ModelTypes.FOPDTintCO))
            {
                // ChooseBest reads the model number from _m, so it is set to 14 for this call. The
                // finally block restores it even if every candidate failed and ChooseBest throws.
                int savedKMOD = _m.KMOD;
                _m.KMOD = 14;
                ModelOutParams best;
                try
                {
                    best = ChooseBest(x);
                }
                finally
                {
                    _m.KMOD = savedKMOD;
                }

                double[,] CurrentModelVector = new double[7, 21];

                

                double[] testing = new double[6];
                double[] tsamp1 = new double[1];
                double[] tsamp2 = new double[1];
                CurrentModelVector[1, 2] = 1;
                CurrentModelVector[1, 3] = 1;
                CurrentModelVector[1, 5] = best.p.PARAM[1, 14];
                CurrentModelVector[1, 6] = best.p.PARAM[2, 14];
                CurrentModelVector[1, 9] = best.p.PARAM[5, 14];


                FINADEFI(CurrentModelVector, testing, tsamp1, tsamp2, best);

                // Same unit change as the model 14 path in GetModel: column 5 is divided and
                // column 9 multiplied.
                CurrentModelVector[1, 5] /= oaMultiplier;
                CurrentModelVector[1, 9] *= oaMultiplier;
                sStates.Add(JalsaLia.Enums.Modeling.ModelTypes.FOPDTintCO, new FitState { Status = FitStatus.Complete, outputVector = CurrentModelVector });
            }


            System.Threading.Thread[] th = new System.Threading.Thread[x.Length];
            for (int i = 0; i < x.Length; i++)
            {

                int changeTo = (int)JalsaLia.Enums.Modeling.ModelTypes.SOPDTintCO;
                int otherMod = (int)JalsaLia.Enums.Modeling.ModelTypes.FOPDTintCO;
                x[i].KMOD = changeTo;

                x[i].MA = 5;
                x[i].NUMPAR = 4;
                // Parameters 1, 2 and 5 carry over from the model 14 fit, and parameter 3 starts
                // at ten times TINTEG.
                x[i].p.PARAM[1, changeTo] = x[i].p.PARAM[1, otherMod];
                x[i].p.PARAM[2, changeTo] = x[i].p.PARAM[2, otherMod];
                x[i].p.PARAM[3, changeTo] = 10 * x[i].TINTEG;
                x[i].p.PARAM[5, changeTo] = x[i].p.PARAM[5, otherMod];
              		

                
                th[i] = new System.Threading.Thread(newSOPDTCOss_ThreadWorker);
                // Each worker is registered with the outer model m, so Kill_Threads sets the
                // killFit flag on that model.
                ThreadCollection.Add(new ThreadKill() { thread = th[i], m = m });
                th[i].Start(new FIT_threadParams() { mIG = x[i] });
            }
            foreach (System.Threading.Thread h in th)
                h.Join();

            return x;
        }
     
		   
        /// <summary>
        /// Fits one model 15 candidate. LISTA gets parameter indexes 1, 2, 3 and 5, leaving out 4.
        /// An exception is stored on the candidate rather than thrown, so ChooseBest can skip it.
        /// </summary>
        private void newSOPDTCOss_ThreadWorker(object threadParams)
        {

            ModelOutParams m = ((FIT_threadParams)threadParams).mIG;
            try
            {
                MRQParams mrq = new MRQParams();
                mrq.LISTA[1] = 1;
                mrq.LISTA[2] = 2;
                mrq.LISTA[3] = 3;
                mrq.LISTA[4] = 5;

                FITIG(mrq, m);
                
                

            }
            catch(Exception y)
            {
           m.myException =         y;
            }
        }

        /// <summary>
        /// Predicts YN[I+1] from YN[I] and YN[I−1] while CO moves in a straight line from coNow to
        /// coNext over NUMLOOP substeps. With NUMLOOP 4, coNow 10 and coNext 12, the substep is 0.5
        /// and the substeps start at 10, 10.5, 11 and 11.5.
        /// </summary>
        private void SOint_withAdjustableCOSS(ModelOutParams m)
        {
            double h, YPRED1, con1, con2, int1, int2, GMINT1;
            double YPRED2 = 0;
            double YPRED = 0;
            // Perturbation sizes for the slopes below. A PARAM[1] of 2 gives 2E-6, while 1E-5
            // gives 1E-11, which is at most 1E-10 and so becomes 1E-13. EPS2 and EPS3 use a factor
            // of 1E-8 and a floor of 1E-10.
            m.EPS1 = .000001*Math.Abs(m.p.PARAM[1,m.KMOD]);
           
            if(m.EPS1 <= 1E-10)
                m.EPS1 = 1E-13;
            
            
            
            m.EPS2 = .00000001*Math.Abs(m.p.PARAM[2,m.KMOD]);

            if(m.EPS2 <= 1E-10)
                m.EPS2 = 1E-10;


            m.EPS3 = .00000001*Math.Abs(m.p.PARAM[3,m.KMOD]);
            if(m.EPS3 <= 1E-10)
                m.EPS3 = 1E-10;

            int K1;
            double KP_1 = m.p.PARAM[1, m.KMOD];
            double TI_1 = m.p.PARAM[2, m.KMOD];
            double TP_1 = m.p.PARAM[3, m.KMOD];
           
            //Runge Kutta by script
            h = ((m.coNext - m.coNow) / m.NUMLOOP);
            con1 = m.coNow;
            YPRED1 = m.YN[m.I];
            // At the first row there is no earlier output, so con2 equals YPRED1 and the
            // difference term starts at zero.
            if (m.I == 1)
                con2 = YPRED1;
            else
                con2 = m.YN[m.I - 1];

            for (K1 = 1; K1 <= m.NUMLOOP; K1++)
            {
                // PARAM[2] is subtracted from the CO value before the gain is applied, and the
                // change in output since the last substep is scaled by PARAM[3] / TINTEG². The
                // result is divided by 1 + PARAM[3] / TINTEG.
                GMINT1 = KP_1 * (con1 - TI_1) + TP_1 * (YPRED1 - con2) / (m.TINTEG * m.TINTEG);
                int1 = (GMINT1) / (1 + TP_1 / m.TINTEG);
                YPRED = YPRED1 + (m.TINTEG) * int1;

                // The same rate is worked out again with CO at the end of the substep. The two
                // rates are averaged, and the average times TINTEG is added to the output.
                GMINT1 = KP_1 * (con1 + h - TI_1) + TP_1 * (YPRED1 - con2) / (m.TINTEG * m.TINTEG);
                int2 = (GMINT1) / (1 + TP_1 / (m.TINTEG));
                YPRED2 = (int1 + int2) / 2; // ' mean()
                YPRED = YPRED1 + (m.TINTEG) * YPRED2;
                con1 += h;
                con2 = YPRED1;
                YPRED1 = YPRED;
            }

           
            m.YN[m.I + 1] = YPRED;



            // Repeats the prediction with PARAM[1], PARAM[2] and PARAM[3] each raised by its EPS
            // in turn. The results go into YNKP, YNTP1 and YNTP2 at I+1, so each perturbed series
            // can be compared with YN.
            if (m.doSlopes)
            { 
                double[] dKP = new double[]{KP_1 + m.EPS1, KP_1, KP_1};
            double[] dTI = new double[]{TI_1, TI_1 + m.EPS2, TI_1};
            double[]dTP = new double[]{TP_1, TP_1, TP_1 + m.EPS3};
        double [][]yptrs = new double[][]{ m.YNKP, m.YNTP1,m.YNTP2};

            for(int ind=0;ind < 3; ind++)
			{
			h = ((m.coNext - m.coNow) / m.NUMLOOP);
   con1 = m.coNow;
   // Each perturbed series continues from its own earlier values, not from YN.
   YPRED1 = yptrs[ind][m.I];
   if (m.I > 1)
     con2 =yptrs[ind][m.I - 1];
   else
     con2 = YPRED1;
   for (K1 = 1; K1 <= m.NUMLOOP; K1++)
   {
     GMINT1 = dKP[ind] * (con1 - dTI[ind]) + dTP[ind] * (YPRED1 - con2) / (m.TINTEG * m.TINTEG);
     int1 = (GMINT1) / (1 + dTP[ind] / m.TINTEG);
     YPRED = YPRED1 + (m.TINTEG*int1);
     GMINT1 = dKP[ind] * (con1 + h - dTI[ind]) + dTP[ind] * (YPRED1 - con2) / (m.TINTEG *m.TINTEG);
     int2 = (GMINT1) / (1 + dTP[ind] / (m.TINTEG));
     YPRED2 = (int1 + int2) / 2;// ' mean()
     YPRED = YPRED1 + m.TINTEG * YPRED2;
     con1 += h;
     con2 = YPRED1;
     YPRED1 = YPRED;
   }
			
		yptrs[ind][m.I+1] = YPRED ;
		}
    }
}
    
    }
}
