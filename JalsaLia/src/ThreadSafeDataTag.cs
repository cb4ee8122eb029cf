/*
 * Provides a DataTag whose point count, value list, time-stamp list and status list all lock one
 * private object owned by the tag. The constructor builds the two list wrappers defined below and
 * hands each that same object, so every indexer, Add, Remove and Count on them is serialized with
 * the tag's own overrides. AddPoint and ShallowClone take the object and then call into the lists,
 * which take it again. A C# lock re-enters on the same thread, so this nesting does not block.
 */
using System.Collections;
using System;
using System.Collections.Generic;
namespace JalsaLia
{
    /// <summary>
    /// Keeps data, TimeStamp and Status behind one shared lock, so a call on one list waits for
    /// calls on the others; AddPoint and ShallowClone hold it for their whole sequence of calls.
    /// </summary>
    public class ThreadSafeDataTag : DataTag
   {
       /// <summary>
       /// Each tag has its own instance, and each of its lists is given this object in the
       /// constructor.
       /// </summary>
       readonly object locker = new object();
        public ThreadSafeDataTag(int nInitialPoints, string tagName, int GroupID, int MaxPoints):base(nInitialPoints,tagName,GroupID, MaxPoints)
        {
            try
            {
                // Counts are clamped here: MaxPoints -3 gives _maxpoints 0, nInitialPoints 10 with
                // MaxPoints 5 gives five pre-filled points, and a negative nInitialPoints gives
                // none.
                if (MaxPoints < 0) _maxpoints = 0; else _maxpoints = MaxPoints;
                if (nInitialPoints < 0) _nPoints = 0; else
                    if (nInitialPoints > _maxpoints) _nPoints = _maxpoints; else _nPoints = nInitialPoints;

                // With no initial points, the three lists start empty at default capacity.
                if (_nPoints > 0)
                {
                    data = new ThreadSafeIndexedArrayList(_nPoints, locker);
                    TimeStamp = new ThreadSafeIndexedList(_nPoints, locker);
                    Status = new ThreadSafeIndexedArrayList(_nPoints, locker);
                    // data is pre-filled with zeros, TimeStamp and Status with default times and
                    // TagStatus.Nothing, so the three lists keep one length.
                    for (int i = 0; i < _nPoints; i++) { data.Add(0f); TimeStamp.Add(default(DateTime)); Status.Add(DataTag.TagStatus.Nothing); }
                }
                else
                {
                    data = new ThreadSafeIndexedArrayList(locker);
                    TimeStamp = new ThreadSafeIndexedList(locker);
                    Status = new ThreadSafeIndexedArrayList(locker);
                }
                _tagName = tagName;
                _groupID = GroupID;
                // _uniqueID starts out equal to the group ID.
                _uniqueID = GroupID; // default
                // A fresh GUID is made on each construction, so a ShallowClone gets a different
                // GUID from its source.
                _uniqueGUID = Guid.NewGuid();
                _maxpoints = MaxPoints;
            }
            catch { throw; }
        }
        public override int nPoints
        {
            get
            {
                // Waits while another thread holds the tag's lock, for example inside AddPoint or
                // ShallowClone.
                lock (locker)
                {
                    return _nPoints;
                }
            }
            protected set
            {
                lock (locker)
                {
                    _nPoints = value;
                }
            }
        }
        public override DataTag ShallowClone()
        {
            // The copy starts empty with this tag's name, group and maximum, and its AddPoint
            // calls lock the copy's own object, not this one.
            DataTag l = new ThreadSafeDataTag(0, tagName, GroupID, MaxPoints);
            // Stops at the shorter list.
            lock (locker)
            {
            int npoints = Math.Min(data.Count, TimeStamp.Count);
            for (int i = 0; i < npoints; i++)
            {
                // Values are boxed in the ArrayList, so the exact boxed type picks the AddPoint
                // overload. A null entry throws NullReferenceException from GetType, and any other
                // type throws. Only value and time are passed on; Status entries are not read.
                Object tdata = data[i];
                DateTime t = TimeStamp[i];
                if (tdata.GetType() == typeof(float))
                    l.AddPoint((float)tdata, t);
                else if (tdata.GetType() == typeof(double))
                    l.AddPoint((double)tdata, t);
                else if (tdata.GetType() == typeof(string))
                    l.AddPoint((string)tdata, t);
                else throw new Exception("Unrecognized Data Type");
            }
            }
            return l;
        }

        public override void AddPoint(float value, DateTime timeStamp, DataTag.TagStatus status)
        {
            // The lock covers the whole base call, so its separate list updates appear as one step
            // to other threads that lock this object.
            lock (locker) { base.AddPoint(value, timeStamp, status); }
        }

        public override void AddPoint(string value, DateTime timeStamp, DataTag.TagStatus status)
        {
            lock (locker) { base.AddPoint(value, timeStamp, status); }
        }

   }
    [Serializable]
   public class ThreadSafeIndexedList : DataTag.IndexedList
   {
       List<DateTime> _TimeStamp;
       object locker;
       public ThreadSafeIndexedList(object locker)
       {
           _TimeStamp = new List<DateTime>();
           this.locker = locker;
       }
       /// <summary>
       /// cap sets only the initial capacity; the list still starts with Count 0.
       /// </summary>
       public ThreadSafeIndexedList(int cap, object locker)
       {
           _TimeStamp = new List<DateTime>(cap);
           this.locker = locker;
       }
       public override DateTime this[int index]
       {
           // The lock statement releases the object even when List throws
           // ArgumentOutOfRangeException for a bad index.
           get { lock (locker) { return _TimeStamp[index]; } }
           set { lock (locker) { _TimeStamp[index] = value; } }
       }
       public override void Add(DateTime value)
       {
           lock (locker) { _TimeStamp.Add(value); }
       }
       public override void Clear()
       {
           lock (locker) { _TimeStamp.Clear(); }
       }
       public override void RemoveAt(int index)
       {
           lock (locker) { _TimeStamp.RemoveAt(index); }
       }
       public override void RemoveRange(int index, int count)
       {
           lock (locker) { _TimeStamp.RemoveRange(index, count); }
       }
       public override int Count
       {
           get { lock (locker) { return _TimeStamp.Count; } }

       }
   }
    [Serializable]
    public class ThreadSafeIndexedArrayList : DataTag.IndexedArrayList
    {
        /// <summary>
        /// Holds boxed values of any type; ShallowClone can copy only float, double and string
        /// entries.
        /// </summary>
        ArrayList _data;
        object locker;
        public ThreadSafeIndexedArrayList(object locker)
        {
            _data = new ArrayList();
            this.locker = locker;
        }
        public ThreadSafeIndexedArrayList(int cap, object locker)
        {
            _data = new ArrayList(cap);
            this.locker = locker;
        }
        public override object this[int index]
        {
            get { lock (locker) { return _data[index]; } }
            set { lock (locker) { _data[index] = value; } }
        }
        public override void Add(object value)
        {
            lock (locker) { _data.Add(value); }
        }
        public override void Clear()
        {
            lock (locker) { _data.Clear(); }
        }
        public override void RemoveAt(int index)
        {
            lock (locker) { _data.RemoveAt(index); }
        }
        public override void RemoveRange(int index, int count)
        {
            // Throws when index plus count passes Count, and the lock is still released.
            lock (locker) { _data.RemoveRange(index,count); }
        }
        public override int Count
        {
            get { lock (locker) { return _data.Count; } }
            
        }
    }
}
