namespace JalsaLia 
{
	using System;
	using System.Collections.Generic;
	using ModelFit;

	/// <summary>
	/// mFitDataTag - Model Fitting Data Tag engine
	/// </summary>
	public partial class mFitDataTag : IDisposable
	{
		#region					public members

		/// <summary>
		/// Represents the status of the mFitDataTag model engine. 
		/// </summary>
		public enum FitStatus : int{
			/// <summary>
			/// The Model Fit Engine is ready.
			/// </summary>
			Ready = 0,
			/// <summary>
			/// The Model Fit Engine is fitting the IG from the initial guess form.
			/// </summary>
			Initializing = 1,
			/// <summary>
			/// The Model Fit Engine is fitting the model during optimization.
			/// </summary>
			Fitting = 2,
			/// <summary>
			/// The Model Fit Engine is fitting the model less data hidden at the end of the data traces
			/// </summary>
			Plotting = 3,
			/// <summary>
			/// The Model Fit Engine has finished fitting.
			/// </summary>
			Complete = 4,
			/// <summary>
			/// The model fit engine is fitting the model less data that the user has temporarily hidden.
			/// </summary>
			UserPlot = 5,
			/// <summary>
			/// The Model Fit Engine failed to fit.
			/// </summary>
			Error = 6
		}
		/// <summary>
		/// Deligate for model fit engine status change event
		/// </summary>
		/// <param name="sender">the mFitDataTag the triggered the event</param>
		/// <param name="Status">The current status of the model fit engine</param>
		public delegate void FitStatusChangedEventHandler(object sender,  FitStatus Status);
		
		#region			private modelOutParams class
		/// <summary>
		/// Stores parameters required to perform model fit
		/// </summary>
		private partial class ModelOutParams{
			/// <summary>
			/// Clone all data
			/// </summary>
			public ModelOutParams Clone() {
				// Scalars and object references are assigned directly, so the clone shares any
				// object they point to; the arrays below get their own storage.
				ModelOutParams result = new ModelOutParams(NUMROW);
				result.OLDSSE = OLDSSE;
				result.OLDKP = OLDKP;
				result.OLDTP1 = OLDTP1;
				result.OLDTP2 = OLDTP2;
				result.OLDTL = OLDTL;
				result.OLDDT = OLDDT;
				result.newIG = newIG;
				result.userIG = userIG;
				result.oldFit = oldFit;
				result.EPS = EPS;
				result.EPS1 = EPS1;
				result.EPS2 = EPS2;
				result.EPS3 = EPS3;
				result.EPSL = EPSL;
				result.pvSS = pvSS;
				result.coSS = coSS;
				result.TMAX = TMAX;
				result.TMIN = TMIN;
				result.KMOLD = KMOLD;
				result.MDOLD = MDOLD;
				result.NUMPOLD = NUMPOLD;
				result.MAOLD = MAOLD;
				result.KMOLD1 = KMOLD1;
				result.TINTEG = TINTEG;
				result.AX = AX;
				result.BX = BX;
				result.CX = CX;
				result.SSE = SSE;
				result.R2 = R2;
				// CopyTo writes into the arrays the new instance already holds, so each must be at
				// least as long as its source or CopyTo throws.
				YN.CopyTo(result.YN, 0);
				YNKP.CopyTo(result.YNKP, 0);
				YNTP1.CopyTo(result.YNTP1, 0);
				YNTP2.CopyTo(result.YNTP2, 0);
				YNTL.CopyTo(result.YNTL, 0);
				YNDT.CopyTo(result.YNDT, 0);
				// dtWeight gets a new array instead, so its length always follows the source.
				result.dtWeight = (double[])dtWeight.Clone();
				result.CHISQ = CHISQ;
				result.OCHISQ = OCHISQ;
				result.p = p.Clone();
				result.NUMLOOP = NUMLOOP;
				result.NUMPAR = NUMPAR;
				result.KMOD = KMOD;
				result.I = I;
				result.MODNUM = MODNUM;
				result.NUMROW = NUMROW;
				result.MA = MA;
				result.NSING = NSING;
				result.doSlopes = doSlopes;
				// The exception object is shared between the source and the clone, not copied.
				result.myException = myException;
                return result;
			}
		}
		#endregion
		#region			private parameters class
		/// <summary>
		/// Used to store model parameters used by model fit engine.
		/// </summary>
		private class Params{
			/// <summary>
			/// Clone all data
			/// </summary>
			public Params Clone() {
				Params result = new Params();
				// Array.Clone on a value-type array copies every element, so later edits to either
				// PARAM do not reach the other.
				result.PARAM = (double[,])PARAM.Clone();
				return result;
			}
			// Model parameters
			public double[,] PARAM = new double[7, 21],
							 ATRY = new double[7, 21];
		}
		#endregion
		#region			private MarquediParams class
		/// <summary>
		/// Stores Marquedi-Levenberg parameters passed between threads
		/// </summary>
		private class MRQParams{
			/// <summary>
			/// Clone all data
			/// </summary>
			public MRQParams Clone() {
				MRQParams result = new MRQParams();
				// A null array stays null in the copy, since ALPHA and BETA start unset.
				if( LISTA != null ) result.LISTA = (int[])LISTA.Clone();
				result.MFIT = MFIT;
				if( ALPHA != null ) result.ALPHA = (double[,])ALPHA.Clone();
				if( BETA != null ) result.BETA = (double[])BETA.Clone();
				result.ALAMDA = ALAMDA;
				return result;
			}

			public int[] LISTA = new int[7];
			public int MFIT;
			public double[,] ALPHA = null;
			public double[] BETA = null;
			public double ALAMDA;
		}
		#endregion
		#region			FIT_threadParams class
		/// <summary>
		/// Stores Parameters for FIT_Thread call when using tijd funtion
		/// </summary>
		private class FIT_threadParams{
			/// <summary>
			/// mIG is a reference, so the thread sees the same ModelOutParams the caller passes
			/// unless that is a Clone.
			/// </summary>
			public ModelOutParams mIG;
			public double[] baseCCor;
			/// <summary>
			/// Both flags are on unless the caller turns them off.
			/// </summary>
			public bool estimateDeadTime = true, makeDtWeight = true;
		}
		#endregion

		/// <summary>
		/// Marquardt parameters and model parameters passed to a worker.
		/// </summary>
		private struct gWorkerParams{ public MRQParams mrq; public ModelOutParams m;}

		#endregion
	}
}
