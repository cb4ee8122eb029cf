using System;
using System.Collections.Generic;
using System.Linq;
namespace JalsaLia
{
    /// <summary>
    /// Holds the settings of one simulated run, its set-point changes in entry order, and the three
    /// result tags.
    /// </summary>
    public class SetPointProcess
   {
        /// <summary>
        /// Returns a new copy on every read, so dequeuing from it leaves the stored changes in
        /// place; the setPointChange objects inside are shared, not copied.
        /// </summary>
        public Queue<setPointChange> SetPointChanges
        {
            get
        {
            return new Queue<setPointChange>(_SetPointChanges);
        }
        }
       Queue<setPointChange> _SetPointChanges;
       public DataTag coResult;
       public DataTag pvResult;
       public DataTag spResult;
       TimeSpan _timePerStep;
       
       public TimeSpan timePerStep { get { return _timePerStep; } }

       /// <summary>
       /// Types of control to use sets process variable, feed forward, or both.
       /// </summary>
       public TestResponse.ControlStyle Style { get; set; }

       /// <summary>
       /// How many time steps the simulation should run for.
       /// </summary>
       public int timeSteps { get; private set; }
       /// <summary>
       /// How long the simulation should run in total.
       /// </summary>
       public TimeSpan timeWindow { get; private set; }
       /// <summary>
       /// The PID controller used for the simulation.
       /// </summary>
       public ControllerSpecification.pid myPID { get; private set; }
       /// <summary>
       /// Raw tuning parameters the controller uses.
       /// </summary>
       public ControllerSpecification.pid.TuningMap RawTunings { get; private set; }
       /// <summary>
       /// Amount of Non Linearity up to 100%.
       /// </summary>
       public float NonLinearity { get; private set; }
       /// <summary>
       /// Determines if the controller should assume perfect sampling behavior or if not use a Zero Order Hold.
       /// </summary>
       public bool Discrete { get; private set; }
       /// <summary>
       /// Only if Discrete is set, this will be the sample rate for the PID.
       /// </summary>
       public float UsertSample { get; private set; }
       /// <summary>
       /// If set to true will calculate the stats after simulation.
       /// </summary>
       public bool CalcStats { get; private set; }
       /// <summary>
       /// Noise scalar.
       /// </summary>
       public float Noise { get; private set; }
       /// <summary>
       /// Coefficients of the process transfer function from control to process variable.
       /// </summary>
       public float[] DCoefs { get; private set; }
       /// <summary>
       /// If set to true the process will be affected by a step disturbance.
       /// </summary>
       public bool Disturbance { get; private set; }

       /// <summary>
       /// Creates a Set Point Process Object to run the simulation
       /// </summary>
       /// <param name="changes">How many set point changes may be made (is used to init the Queue).</param>
       /// <param name="Style">What type of controller is used during the simulation (pv/ff/both)</param>
       /// <param name="timeWindow">How long the plots generated from the simulation should cover</param>
       /// <param name="PID">A PID controller for the simulation (KP KI KD)</param>
       /// <param name="tSteps">The total number of time steps that the simulation will run for</param>
       /// <param name="RawTunings">A tuning map for the controller</param>
       /// <param name="noise">Noise scalar.</param>
       /// <param name="calcStats">whether or not to compute the statistics from a simulation</param>
       /// <param name="discrete">whether or not the process should run continuous or discrete PID</param>
       /// <param name="dCoefs">Process Transfer Function from control to process variable</param>
       /// <param name="UsertSample">the sample rate of the discrete controller if used</param>
       /// <param name="NonLinearity">the percent non-linearity of the simulation.</param>
        /// <param name="disturbance">whether or not to add a step disturbance</param>
       public SetPointProcess(int changes,TestResponse.ControlStyle Style,TimeSpan timeWindow, 
           ControllerSpecification.pid PID,int tSteps, ControllerSpecification.pid.TuningMap RawTunings, float noise
           , bool calcStats, bool discrete, float[] dCoefs, float UsertSample, float NonLinearity, bool disturbance)
       {
           // changes only sets the starting capacity; more changes than that can still be queued.
           _SetPointChanges = new Queue<setPointChange>(changes);
           this.Style = Style;
           this.timeWindow = timeWindow;
           this.myPID = PID;
           this.timeSteps = tSteps;
           // Needs timeSteps set on the line above. Integer tick division drops the remainder,
           // e.g. 10 s over 3 steps gives 33,333,333 ticks each; tSteps of 0 throws
           // DivideByZeroException.
           this._timePerStep = TimeSpan.FromTicks(timeWindow.Ticks / timeSteps);
           this.RawTunings = RawTunings;
           this.Noise = noise;
           this.CalcStats = calcStats;
           this.Discrete = discrete;
           this.DCoefs = dCoefs;
           this.UsertSample = UsertSample;
           this.NonLinearity = NonLinearity;
           this.Disturbance = disturbance;

           // A limit of timeSteps+1 leaves room for every step index from 0 through timeSteps, the
           // range addSetPointChange accepts.
           coResult = new DataTag(0, "coResult", 1,timeSteps+1);
           pvResult = new DataTag(0, "pvResult", 1,timeSteps+1);
           spResult = new DataTag(0, "spResult", 1, timeSteps+1);

       }
       /// <summary>
       /// Creates a setPointChange object at the appropriate point in time 0-tSteps.
       /// </summary>
       /// <param name="newSetPoint">the new set point (0-100).</param>
       /// <param name="timeStep">the time slice or index for the change to take effect in</param>
       public void addSetPointChange(float newSetPoint, int timeStep)
       {

           // Out-of-range input is dropped without error, e.g. a set point of 120 or a step of
           // timeSteps+1. Duplicates are kept and nothing is sorted by time step.
           if ((newSetPoint >= 0) && (newSetPoint <= 100) && (timeStep >= 0) && (timeStep <= timeSteps))
           {
               _SetPointChanges.Enqueue(new setPointChange(newSetPoint, timeStep));
                   
           }

       }
       /// <summary>
       /// Clears out the queue.
       /// </summary>
       public void clearSetPointChanges()
       {
           _SetPointChanges.Clear();
       }

   }
   /// <summary>
   /// SetPoint Change class is lightweight data holder for when a user inputs a setpoint change.
   /// </summary>
    public class setPointChange
    {
        public float newSetPoint = -1;
        public int timeStep = -1;
        public setPointChange(float newSP,int ts)
        {
            newSetPoint = newSP;
            timeStep = ts;
        }
   }
}
