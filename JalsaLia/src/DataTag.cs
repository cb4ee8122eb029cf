using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;

namespace JalsaLia
{
    /// <summary>
    /// Represents a list of values and their corresponding TimeStamp values.
    /// </summary>
    public class DataTag
    {
        #region	Constructor
        /// <summary>
        /// Constructor for DataTag
        /// </summary>
        /// <param name="nInitialPoints">The number of initial points in the new DataTag</param>
        /// <param name="tagName">The name of the tag</param>
        /// <param name="GroupID">An ID that specifies a grouping of tags</param>
        /// <param name="MaxPoints">The maximum number of points to save</param>
        public DataTag(int nInitialPoints, string tagName, int GroupID, int MaxPoints) {
            try {
                // Negative limits become 0, and the initial count is clamped into the range 0 to
                // MaxPoints.
                if( MaxPoints < 0 ) this._maxpoints = 0;
                else this._maxpoints = MaxPoints;
                if( nInitialPoints < 0 ) this._nPoints = 0;
                else if( nInitialPoints > this._maxpoints ) this._nPoints = this._maxpoints;
                else this._nPoints = nInitialPoints;
                // With a positive count the lists are sized up front and data is filled with boxed
                // 0.0f values. TimeStamp and Status are filled with default times and TagStatus.Nothing.
                if( _nPoints > 0 ) {
                    this.data = new IndexedArrayList(_nPoints);
                    this.TimeStamp = new IndexedList(_nPoints);
                    this.Status = new IndexedArrayList(_nPoints);
                    for( int i = 0; i < _nPoints; i++ ) { this.data.Add(0.0f); this.TimeStamp.Add(default(DateTime)); this.Status.Add(DataTag.TagStatus.Nothing); }
                }
                else {
                    this.data = new IndexedArrayList();
                    this.TimeStamp = new IndexedList();
                    this.Status = new IndexedArrayList();
                }
                this._tagName = tagName;
                this._groupID = GroupID;
                this._uniqueID = GroupID;
                // Each instance gets a fresh GUID; ClearData replaces it again.
                this._uniqueGUID = Guid.NewGuid();
                this._maxpoints = MaxPoints;
            }
            catch {
                throw;
            }
        }
        #endregion

        #region PointAdded Event

        /// <summary>
        /// Set while ShallowClone copies points; the string AddPoint returns early while it is true
        /// on this instance.
        /// </summary>
        bool cloning = false;

        /// <summary>
        /// Event args object for PointAdded event.
        /// </summary>
        public class PointAddedEventArgs : System.EventArgs
        {
            /// <summary>
            /// Reads the value of the added point is a float
            /// </summary>
            public readonly bool ValueIsFloat;
            /// <summary>
            /// Returns the value of the added point
            /// </summary>
            public readonly float PointValue;
            /// <summary>
            /// Returns the string of the added point
            /// </summary>
            public readonly string StringValue;
            /// <summary>
            /// Returns the time of the added point
            /// </summary>
            public readonly DateTime TimeStamp;
            /// <summary>
            /// Reads whether the added point removed another point
            /// </summary>
            public readonly bool PointWasRemoved;
            /// <summary>
            /// Returns the removed points value
            /// </summary>
            public readonly float RemovedValue;
            /// <summary>
            /// Returns the removed points time
            /// </summary>
            public readonly DateTime RemovedTime;

            /// <summary>
            /// Constructor for class PointAddedEventArgs
            /// </summary>
            /// <param name="isFloat">Set whether value passed is a float</param>
            /// <param name="pValue">Value passed to tag</param>
            /// <param name="sValue">String value passed to tag</param>
            /// <param name="pTime">Time Stamp passed to tag</param>
            /// <param name="removed">Set whether the point caused another point to be removed</param>
            /// <param name="rValue">The values of the point removed</param>
            /// <param name="rTime">The timestamp of the point removed</param>
            public PointAddedEventArgs(bool isFloat, float pValue, string sValue, DateTime pTime, bool removed, float rValue, DateTime rTime) {
                this.ValueIsFloat = isFloat;
                this.PointValue = pValue;
                this.StringValue = sValue;
                this.TimeStamp = pTime;
                this.PointWasRemoved = removed;
                this.RemovedValue = rValue;
                this.RemovedTime = rTime;
            }
        }

        /// <summary>
        /// Our deligate for handling point added events
        /// </summary>
        /// <param name="e">Params PointAddedEventArgs</param>
        public delegate void PointAddedEventHandler(PointAddedEventArgs e);
        private PointAddedEventHandler PointAdd_fld;

        /// <summary>
        /// A non blocking event handler for the PointAddedEvent
        /// </summary>
        /// <param name="e">Holds pertenant data from the event</param>
        protected void ExcecutePointAdded(PointAddedEventArgs e) {
            // Handlers run on the caller's thread before this returns.
            if( PointAdd_fld != null ) PointAdd_fld(e);

        }

        /// <summary>
        /// Raised when a point is added to the DataTag.
        /// </summary>
        public event PointAddedEventHandler PointAdded {
            // Lock-free add: combine with the current list and publish only if no other thread
            // swapped the field in between, otherwise retry with the newer list.
            add {
                PointAddedEventHandler old;
                PointAddedEventHandler next = PointAdd_fld;
                do {
                    old = next;
                    PointAddedEventHandler combination = (PointAddedEventHandler)Delegate.Combine(old, value);
                    next = System.Threading.Interlocked.CompareExchange(ref PointAdd_fld, combination, old);
                } while( (object)next != (object)old );
            }
            // The same retry loop for removal, so concurrent adds and removes do not lose each
            // other's handlers.
            remove {
                PointAddedEventHandler old;
                PointAddedEventHandler next = PointAdd_fld;
                do {
                    old = next;
                    PointAddedEventHandler reduced = (PointAddedEventHandler)Delegate.Remove(old, value);
                    next = System.Threading.Interlocked.CompareExchange(ref PointAdd_fld, reduced, old);
                } while( (object)next != (object)old );
            }
        }
        #endregion

        #region    Protected Members
        // These members are protected so inherited classes have access
        // to them but cannot change the values without making the
        // proper function calls
        protected int _uniqueID = 0;
        protected Guid _uniqueGUID;
        protected string _tagName = "";
        protected int _groupID = 0;
        protected int _nPoints = 0;
        protected int _maxpoints = 0;
        /// <summary>
        /// Sentinels: the first added value lies below MaxValue and above MinValue, so it replaces
        /// both. float.MinValue is the most negative float, not the smallest positive one.
        /// </summary>
        protected float _min = float.MaxValue;
        protected float _max = float.MinValue;
        protected float _average = 0.0f;
        protected bool advancedStatsHaveBeenCalced = false;
        /// <summary>
        /// IndexedArrayList contains the data in the DataTag.
        /// </summary>
        public IndexedArrayList data;
        /// <summary>
        /// IndexedList containts the TimeStamp for each data point in the DataTag.
        /// </summary>
        public IndexedList TimeStamp;
        /// <summary>
        /// IndexedArrayList contains the TagStatus for each data point in the DataTag.
        /// </summary>
        public IndexedArrayList Status;
        #endregion    // Protected Members

        #region Public Properties
        /// <summary>
        /// Represents the number of points in the DataTag
        /// </summary>
        public virtual int nPoints {
            get {
                return _nPoints;
            }
            protected set {
                _nPoints = value;
            }
        }
        /// <summary>
        /// Represents the maximum number of points in the DataTag
        /// </summary>
        public virtual int MaxPoints {
            get {
                return _maxpoints;
            }
            set {
                // Zero or negative values are ignored. Shrinking below the current count drops the
                // oldest points from the front.
                if( value > 0 ) {
                    _maxpoints = value;
                    if( this._maxpoints < this.nPoints ) {
                        this.data.RemoveRange(0, (this.nPoints - this._maxpoints));
                        this.TimeStamp.RemoveRange(0, (this.nPoints - this._maxpoints));
                        this.Status.RemoveRange(0, (this.nPoints - this._maxpoints));
                        this.nPoints = this._maxpoints;
                        advancedStatsHaveBeenCalced = false;
                        if( this.data[0] is float ) {
                            this._average = 0.0f;
                            for( int i = 0; i < this.nPoints; i++ ) this._average += (float)this.data[i] / this.nPoints;
                            findMinMax();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clears the data from the DataTag
        /// </summary>
        public virtual void ClearData() {
            this.data.Clear();
            this.TimeStamp.Clear();
            this.Status.Clear();
            // A new GUID marks the contents as changed, so a GUID read before the clear no longer
            // matches.
            this._uniqueGUID = Guid.NewGuid();
            this.nPoints = 0;
            this._min = float.MaxValue;
            this._max = float.MinValue;
            // Forces Variance, StandardDeviation, Travel and Reversals to be recomputed on next
            // access.
            this.advancedStatsHaveBeenCalced = false;
        }

        /// <summary>
        /// Unique GUID for the DataTag.
        /// </summary>
        public Guid UniqueGUID {
            get { return _uniqueGUID; }
        }
        /// <summary>
        /// Not currently user.
        /// </summary>
        public int UniqueID {
            get { return _uniqueID; }
        }
        /// <summary>
        /// A reference for the DataTags group.
        /// </summary>
        public int GroupID {
            get { return _groupID; }
            set { _groupID = value; }
        }

        /// <summary>
        /// Name of the DataTag. A reference for outside organization.
        /// </summary>
        public string tagName {
            get { return _tagName; }
            set { _tagName = value; }
        }

        /// <summary>
        /// Minimum value in the DataTag.
        /// </summary>
        public float Min {
            get { return _min; }
        }
        /// <summary>
        /// Maximum value in the DataTag..
        /// </summary>
        public float Max {
            get { return _max; }
        }
        /// <summary>
        /// Average value in the DataTag.
        /// </summary>
        public float Average {
            get { return _average; }
        }
        /// <summary>
        /// Returns or sets whether to display in statistics table.
        /// </summary>
        public bool DisplayInStatTable {
            get { return _displayinStatTable; }
            set { _displayinStatTable = value; }
        }
        /// <summary>
        /// Returns or sets whether to display in statistics trend.
        /// </summary>
        public bool DisplayInStatTrend {
            get { return _displayinStatTrend; }
            set { _displayinStatTrend = value; }
        }
        /// <summary>
        /// Returns or sets whether to display in statistics histogram.
        /// </summary>
        public bool DisplayInStatHistogram {
            get { return _displayinStatHist; }
            set { _displayinStatHist = value; }
        }
        /// <summary>
        /// Returns or sets whether to display in statistics power spectrums
        /// </summary>
        public bool DisplayInPowerSpectrum {
            get { return _displayinStatpSpec; }
            set { _displayinStatpSpec = value; }
        }

        bool _displayinStatTable = true;
        bool _displayinStatTrend = true;
        bool _displayinStatHist = true;
        bool _displayinStatpSpec = true;

        #endregion

        #region Add Point routine(s) to the tag
        /// <summary>
        /// Adds a point to the DataTag.
        /// </summary>
        /// <param name="value">Value of the new point</param>
        /// <param name="timeStamp">Time of the new point</param>
        public void AddPoint(float value, DateTime timeStamp) {
            this.AddPoint(value, timeStamp, DataTag.TagStatus.Nothing);
        }
        /// <summary>
        /// Adds a point to the DataTag.
        /// </summary>
        /// <param name="value">Value of the new point</param>
        /// <param name="timeStamp">Time of the new point</param>
        /// <param name="status">Status of the point</param>
        public virtual void AddPoint(float value, DateTime timeStamp, DataTag.TagStatus status) {
            float removedValue = 0.0f;
            DateTime removedTime = default(DateTime);
            bool removedPoint = false;
            // Any new numeric point invalidates the cached advanced statistics.
            advancedStatsHaveBeenCalced = false;
            data.Add(value);
            TimeStamp.Add(timeStamp);
            Status.Add(status);
            // Min and max take the new value before any removal. If the removed point held an
            // extreme, findMinMax rescans below, and that scan includes the new point.
            if( value > this._max ) this._max = value;
            if( value < this._min ) this._min = value;

            // At capacity the oldest point leaves as the new one arrives, so nPoints stays the
            // same.
            if( this.nPoints >= this._maxpoints ) {
                removedPoint = true;
                if( this.nPoints > this._maxpoints ) {
                    this.data.RemoveRange(0, (this.nPoints - this._maxpoints));
                    this.TimeStamp.RemoveRange(0, (this.nPoints - this._maxpoints));
                    this.Status.RemoveRange(0, (this.nPoints - this._maxpoints));
                    this.nPoints = this._maxpoints;
                    this._average = 0.0f;
                    for( int i = 0; i < this.nPoints; i++ ) this._average += (float)this.data[i] / this.nPoints;
                }
                // The removed point's value and time are reported in the PointAdded event.
                removedValue = (float)data[0];
                removedTime = TimeStamp[0];
                data.RemoveAt(0);
                TimeStamp.RemoveAt(0);
                Status.RemoveAt(0);
                if( removedValue == this._min | removedValue == this._max ) findMinMax();
                // Running average with a fixed count replaces the removed value with the new one.
                // Example: n = 3, average 6, remove 4 and add 10 gives (18 - 4 + 10) / 3 = 8.
                this._average = (this.nPoints * this._average - removedValue + value) / (this.nPoints);
            }
            else {
                // Uses the count before the increment. Example: n = 2, average 5, add 8 gives (10
                // + 8) / 3 = 6.
                this._average = (this.nPoints * this._average + value) / (this.nPoints + 1.0f);
                this.nPoints++;
            }
            PointAddedEventArgs ret = new PointAddedEventArgs(true, value, "",
                                        timeStamp, removedPoint, removedValue, removedTime);
            // Handlers run synchronously, after the lists and statistics are updated.
            if( PointAdd_fld != null ) PointAdd_fld(ret);
        }
        /// <summary>
        /// Adds a point to the DataTag.
        /// </summary>
        /// <param name="value">Value of the new point</param>
        /// <param name="timeStamp">Time of the new point</param>
        public void AddPoint(double value, DateTime timeStamp) {
            // The value is stored as float, so precision beyond float is lost.
            this.AddPoint((float)value, timeStamp);
        }
        /// <summary>
        /// Adds a point to the DataTag.
        /// </summary>
        /// <param name="value">Value of the new point</param>
        /// <param name="timeStamp">Time of the new point</param>
        /// <param name="status">Status of the point</param>
        public void AddPoint(double value, DateTime timeStamp, DataTag.TagStatus status) {
            this.AddPoint((float)value, timeStamp, status);
        }
        /// <summary>
        /// Adds a string to the DataTag
        /// </summary>
        /// <param name="value">Value of the new string</param>
        /// <param name="timeStamp">Time of the new point</param>
        public void AddPoint(string value, DateTime timeStamp) {
            this.AddPoint(value, timeStamp, DataTag.TagStatus.Nothing);
        }
        /// <summary>
        /// Passes a point to the DataTag.  This function is commonly redefined in derived class to add a strong specific function call.
        /// </summary>
        /// <param name="value">Value of the new string</param>
        /// <param name="timeStamp">Time of the new point</param>
        /// <param name="status">Status of the new point</param>
        public virtual void AddPoint(string value, DateTime timeStamp, DataTag.TagStatus status) {
            // Skipped while this instance is being cloned.
            if( cloning ) return;
            float removedValue = 0.0f;
            DateTime removedTime = default(DateTime);
            bool removedPoint = false;
            // String points update neither min, max, average nor the statistics flag. The numeric
            // statistics cast every entry to float, so they throw on a tag that holds strings.
            data.Add(value);
            TimeStamp.Add(timeStamp);
            Status.Add(status);

            if( this.nPoints >= this._maxpoints ) {
                removedPoint = true;
                if( this.nPoints > this._maxpoints ) {
                    this.data.RemoveRange(0, (this.nPoints - this._maxpoints));
                    this.TimeStamp.RemoveRange(0, (this.nPoints - this._maxpoints));
                    this.Status.RemoveRange(0, (this.nPoints - this._maxpoints));
                    this.nPoints = this._maxpoints;
                }
                removedValue = data[0] is float ? (float)data[0] : 0.0f;
                removedTime = TimeStamp[0];
                data.RemoveAt(0);
                TimeStamp.RemoveAt(0);
                Status.RemoveAt(0);
            }
            else this.nPoints++;
            // The event reports the string with PointValue 0 and ValueIsFloat false.
            PointAddedEventArgs ret = new PointAddedEventArgs(false, 0.0f, value,
                                        timeStamp, removedPoint, removedValue, removedTime);
            if( PointAdd_fld != null ) PointAdd_fld(ret);
        }


        #endregion
        #region Private Members for calculation of max, min, average
        /// <summary>
        /// Not designed to be used by external code.
        /// </summary>
        protected virtual void findMinMax() {
            // Precondition: every entry in data is a boxed float; any other type fails the cast.
            int i;
            float min = float.MaxValue;
            float max = float.MinValue;

            // Scans only the first nPoints entries, so nPoints must match the list length.
            for( i = 0; i < nPoints; i++ ) {
                float x = (float)data[i];
                if( x < min ) min = x;
                if( x > max ) max = x;
            }
            _min = min;
            _max = max;
        }
        #endregion
        #region More statistics
        /// <summary>
        /// Returns the variance of the Tag's data.
        /// </summary>
        public float Variance {
            get {
                if( !advancedStatsHaveBeenCalced ) GetAdvancedStats();
                return _variance;
            }
        }
        /// <summary>
        /// Returns the standard deviation of the Tag's data
        /// </summary>
        public float StandardDeviation {
            get {
                if( !advancedStatsHaveBeenCalced ) GetAdvancedStats();
                // NaN, for example from a single point where the variance is 0 / 0, is reported as
                // 0.
                if( !float.IsNaN(_stdDev) ) return _stdDev;
                else return 0.0f;
            }
        }
        /// <summary>
        /// Returns the number of reversals calculated over the time of this tag's data.
        /// </summary>
        public float Reversals {
            get {
                if( !advancedStatsHaveBeenCalced ) GetAdvancedStats();
                return _reversals;
            }
        }
        /// <summary>
        /// Returns the travel calculated over the time of this tag's data.
        /// </summary>
        public float Travel {
            get {
                if( !advancedStatsHaveBeenCalced ) GetAdvancedStats();
                return _travel;
            }
        }

        /// <summary>
        /// NaN until GetAdvancedStats has run once.
        /// </summary>
        protected float _variance = float.NaN;
        protected float _stdDev = float.NaN;
        protected float _reversals = float.NaN;
        protected float _travel = float.NaN;
        /// <summary>
        /// Should only be ran once before variance, stdDev, travel or reversals are called.
        /// </summary>
        protected virtual void GetAdvancedStats() {
            //reset calcs
            float localTravel = 0;
            float localReversals = 0;
            //initialize sample slope
            float sampSlope = 0;
            float sumSquares = 0;
            // The starting slope comes from the first two points, so the first step never counts
            // as a reversal.
            if( this.nPoints > 1 ) sampSlope = (float)this.data[1] - (float)this.data[0];
            for( int i = 0; i < this.nPoints; i++ ) {
                // Uses the running _average kept by AddPoint, not a mean recomputed here.
                sumSquares += System.Convert.ToSingle(Math.Pow(((float)this.data[i] - this._average), 2));
                if( i != 0 ) {
                    localTravel += Math.Abs((float)this.data[i] - (float)this.data[i - 1]);
                    // A reversal is a step whose sign opposes the last nonzero step. Flat steps
                    // are skipped and do not reset the direction. Example: 1, 3, 3, 2 has steps 2,
                    // 0, -1 and counts one reversal.
                    if( ((float)this.data[i] - (float)this.data[i - 1]) != sampSlope && sampSlope != 0 ) {
                        if( (((float)this.data[i] - (float)this.data[i - 1]) / sampSlope) < 0 ) {
                            localReversals++;
                        }
                    }
                    float crSlope = (float)this.data[i] - (float)this.data[i - 1];
                    if( crSlope != 0 ) sampSlope = crSlope;
                }
            }
            // Sample variance with n - 1. One point gives 0 / 0 = NaN, which StandardDeviation
            // reports as 0.
            this._variance = sumSquares / (this.nPoints - 1);
            this._stdDev = (float)Math.Sqrt((double)this._variance);
            //units per hour
            this._travel = localTravel / ((float)(TimeStamp[nPoints - 1].ToOADate() - TimeStamp[0].ToOADate()) * 24.0f);
            // ToOADate counts days, so days times 24 is hours and travel and reversals are per
            // hour. Example: total movement of 12 over half a day is 12 / (0.5 * 24) = 1 per hour.
            // If the first and last timestamps match, the divisor is zero and the result is
            // infinity or NaN.
            this._reversals = localReversals / ((float)(TimeStamp[nPoints - 1].ToOADate() - TimeStamp[0].ToOADate()) * 24.0f);
            // The results stay cached until the next numeric AddPoint or ClearData.
            advancedStatsHaveBeenCalced = true;
        }
        #endregion
        #region Clone function
        /// <summary>
        /// Creates a copy of a DataTag or derived class instance.  The clone's data does not contain
        /// a reference to the original's event handlers.
        /// </summary>
        /// <returns>A unique instance of the tag being cloned.</returns>
        public virtual DataTag ShallowClone() {
            // The copy starts empty with the same name, group and limit. Handlers are not carried
            // over because the new instance has its own event field.
            DataTag ret = new DataTag(0, this.tagName, this.GroupID, this.MaxPoints);
            cloning = true;
            try {
                object lastData = null;
                // A null entry takes the last non-null value before it.
                for( int i = 0; i < this.nPoints; i++ ) {
                    object Data = this.data[i];
                    if( Data == null ) Data = lastData;
                    else lastData = Data;
                    System.DateTime TimeStamp = this.TimeStamp[i];
                    // Each entry is re-added through AddPoint by its runtime type, so the copy
                    // rebuilds its own min, max and average. Any other type, or a leading null,
                    // throws, and the empty catch below ends the copy early with the points added
                    // so far.
                    if( Data.GetType() == typeof(float) ) ret.AddPoint((float)Data, TimeStamp);
                    else if( Data.GetType() == typeof(double) ) ret.AddPoint((double)Data, TimeStamp);
                    else if( Data.GetType() == typeof(string) ) ret.AddPoint((string)Data, TimeStamp);
                    else throw new Exception("Unrecognized Data Type");
                }
            }
            catch { }
            // Reached on every path, because the catch swallows all exceptions.
            cloning = false;
            return ret;
        }
        /// <summary>
        /// Attempts to return the value for the provided time using interpolation and binary search.
        /// </summary>
        /// <param name="ForThisTime">The time of the value requested.</param>
        /// <returns></returns>
        public object FindValue(DateTime ForThisTime) {
            int hold;
            return FindValue(ForThisTime, out hold);
        }
        /// <summary>
        /// Attempts to return the value for the provided time using interpolation and binary search.
        /// </summary>
        /// <param name="ForThisTime">The time of the value requested.</param>
        /// <param name="Index">The index of the nearest point.</param>
        /// <returns></returns>
        public virtual object FindValue(DateTime ForThisTime, out int Index) {
            // Assumes TimeStamp is ascending, since the index guess and the walk below rely on it.
            // Any exception, including one from an empty tag, returns NaN with Index 0.
            try {
                //get the endpoints
                DateTime lastTime = TimeStamp[nPoints - 1];
                DateTime firstTime = TimeStamp[0];
                //test for easy returns
                if( ForThisTime >= lastTime ) {
                    Index = nPoints - 1;
                    return data[nPoints - 1];
                }
                if( ForThisTime <= firstTime ) {
                    Index = 0;
                    return data[0];
                }
                //Interpolate
                double interp = ((ForThisTime - firstTime).TotalMilliseconds) / ((lastTime - firstTime).TotalMilliseconds);
                int inter = (int)(interp * (nPoints - 1));
                DateTime testTime = TimeStamp[inter];
                // Walks down if the guessed point is later than the target, otherwise up, one
                // point at a time.
                int direction = testTime > ForThisTime ? -1 : 1;
                //From the last point, start the walk at the last pair.
                if( direction == -1 && inter == nPoints - 1 ) {
                    inter = nPoints - 2;
                }
                // j stays below nPoints - 1 so that TimeStamp[j + 1] exists.
                for( int j = inter; (j >= 0) && (j < nPoints - 1); j += direction ) {
                    if( TimeStamp[j] <= ForThisTime && ForThisTime < TimeStamp[j + 1] ) {
                        // Returns the nearer neighbour; a tie goes to the earlier point.
                        if( ForThisTime - TimeStamp[j] <= TimeStamp[j + 1] - ForThisTime ) {
                            Index = j;
                            return data[j];
                        }
                        Index = j + 1;
                        return data[j + 1];
                    }
                }
                // No bracketing pair was found. The NaN is a boxed double, so callers must test
                // for that rather than for null.
                Index = 0;
                return double.NaN;
            }
            catch {
                Index = 0;
                return double.NaN;
            }
        }

        #endregion
#pragma warning disable
        /// <summary>
        /// Represents the status for the Values of a DataTag.
        /// </summary>
        public enum TagStatus : int
        {
            // Below entries are defined to be the standard
            // TagStatus that all DataTags should use.  This
            // should replace the DataTags.Status and Quality
            // members.  This was done for efficiency
            Nothing = -1,				//Nothing to represent
            Good = 0,					//Normal
            Bad = 1,					//Bad value, trendline statistics off, more to come...
            Offline = 2					//Not in use.
        }
#pragma warning restore

        #region IndexedList class
        /// <summary>
        /// An alternative to DataTag.IndexedArrayList when the values stored have a value type.
        /// This class stores the timestamps for the DataTag.
        /// </summary>
        [Serializable]
        public class IndexedList
        {
            /// <summary>
            /// Internal, unessecary.
            /// </summary>
            public IndexedList() {
                _TimeStamp = new System.Collections.Generic.List<DateTime>();
            }
            /// <summary>
            /// Internal, unessecary.
            /// </summary>
            public IndexedList(int cap) {
                _TimeStamp = new System.Collections.Generic.List<DateTime>(cap);
            }
            /// <summary>
            /// Returns or sets a value in the IndexedList.  Needed for serialization.
            /// </summary>
            /// <param name="index">The index of the value requested.</param>
            /// <returns></returns>
            public virtual DateTime this[int index] {
                get {
                    try {
                        return _TimeStamp[index];
                    }
                    catch {
                        return _TimeStamp[index - 1];
                    }
                }
                set { _TimeStamp[index] = value; }
            }
            /// <summary>
            /// Adds a DateTime to the IndexedList
            /// </summary>
            /// <param name="value"></param>
            public virtual void Add(DateTime value) {
                _TimeStamp.Add(value);
            }
            /// <summary>
            /// Clears the IndexedList
            /// </summary>
            public virtual void Clear() {
                _TimeStamp.Clear();
            }
            /// <summary>
            /// Removes a value from the IndexedList at the specified index.
            /// </summary>
            /// <param name="index">The index of the value to remove.</param>
            public virtual void RemoveAt(int index) {
                _TimeStamp.RemoveAt(index);
            }
            /// <summary>
            /// Removes the specified count of values in the list starting at the specified index.
            /// </summary>
            /// <param name="index">The starting index to remove values from</param>
            /// <param name="count">The number of values to remove</param>
            public virtual void RemoveRange(int index, int count) {
                _TimeStamp.RemoveRange(index, count);
            }
            /// <summary>
            /// The number of timestamp objects held by the DataTag.IndexedList
            /// </summary>
            public virtual int Count {
                get { return _TimeStamp.Count; }
            }
            private System.Collections.Generic.List<DateTime> _TimeStamp;
        }
        #endregion

        #region IndexedArrayList class
        /// <summary>
        /// Represents a typical ArrayList with an indexer for serialization.  Only contains members required to work with DataTags.
        /// </summary>
        [Serializable]
        public class IndexedArrayList
        {
            /// <summary>
            /// Instiates an IndexedArrayList
            /// </summary>
            public IndexedArrayList() { _data = new System.Collections.ArrayList(); }
            /// <summary>
            /// Instiates an IndexedArrayList
            /// </summary>
            /// <param name="cap">Inital capacity</param>
            public IndexedArrayList(int cap) { _data = new System.Collections.ArrayList(cap); }
            /// <summary>
            /// Represents the value in the IndexedArrayList.  Required for serialization.
            /// </summary>
            /// <param name="index">The index of the value</param>
            /// <returns></returns>
            public virtual object this[int index] {
                get {
                    return _data[index];
                }
                set { _data[index] = value; }
            }
            /// <summary>
            /// Adds a value to the ArrayList
            /// </summary>
            /// <param name="value"></param>
            public virtual void Add(object value) { _data.Add(value); }
            /// <summary>
            /// Clears the ArrayList
            /// </summary>
            public virtual void Clear() { _data.Clear(); }
            /// <summary>
            /// Removes a value at the specified index from the ArrayList
            /// </summary>
            /// <param name="index">Value to remove.</param>
            public virtual void RemoveAt(int index) { _data.RemoveAt(index); }
            /// <summary>
            /// Removes the specified count of values in the list starting at the specified index.
            /// </summary>
            /// <param name="index">The starting index to remove values from</param>
            /// <param name="count">The number of values to remove</param>
            public virtual void RemoveRange(int index, int count) { _data.RemoveRange(index, count); }
            /// <summary>
            /// Returns the number of timestamp objects held by the DataTag.IndexedList
            /// </summary>
            public virtual int Count {
                get { return _data.Count; }
            }
            /// <summary>
            /// Returns an array of the ArrayList values in the ArrayList
            /// </summary>
            /// <returns></returns>
            public virtual object[] ToArray() {
                return _data.ToArray();
            }

            /// <summary>
            /// Holds boxed objects, so one tag can mix floats and strings, and every reader casts
            /// each entry.
            /// </summary>
            private System.Collections.ArrayList _data;
        }
        #endregion
    }
}
