using System.Drawing;
using JalsaLia.Enums.Modeling;

namespace JalsaLia.ModelFit
{
    /// <summary>  
    /// Defines Methods required by all Models.
    /// </summary>
    interface IBModel
    {
        /// <summary>Runs the Least Squares Analysis and returns OutputParams</summary>
        /// <param name="Data">DataImport of System Trend Data</param>
        /// <param name="Flags">Flags</param>
        /// <param name="OutputParams">Outputs Normalized output params, uses parameter post-processing.</param>
        void FitModel(StandardData Data, object Flags, out double[] OutputParams);

        /// <summary>Runs the Least Squares Analysis and returns OutputParams</summary>
        /// <param name="Data">DataImport of System Trend Data</param>
        /// <param name="Params">Input Model Parameters.</param>
        /// <param name="Flags">Flags</param>
        /// <param name="YMOD">Output Model YMOD</param>
        void Model(StandardData Data, double[] Params, object Flags, double[] YMOD);

        /// <summary>Runs the Model</summary>
        /// <param name="Data">DataImport of System Trend Data</param>
        /// <param name="Params">Model Parameters</param>
        /// <param name="Flags">Flags</param>
        /// <param name="YMOD">Model YMOD</param>
        /// <param name="DYDA">Model DYDA</param>
        /// <param name="CHISQ">Model CH^2</param>
        void Model(StandardData Data, double[] Params, object Flags, double[] YMOD,
            double[,] DYDA, out double CHISQ);

        /// <summary> Throws a penalty when a FitModel nelder-Mead Simplex algorithim 
        /// is approching an unfeasible parameters set.</summary>
        /// <param name="Params">Model Parameters</param>
        /// <param name="ATRY">Pointer to the Parameters Set Tested</param>
        /// <param name="nPoints">Number of data points</param>
        /// <param name="CHISQ">Current Chi-squared</param>
        /// <param name="OCHISQ">Previous Chi-squared</param>
        /// <returns>"Add a penalty? boolean</returns>
        int Penalty(double[] Params, double[] ATRY, double aveTInc,
            int nPoints, ref double CHISQ, double OCHISQ);

        /// <summary>Determines if the LeastSquares Analaysis is said to have converged.</summary>
        /// <param name="Tolerance">Tolerance for convergence.</param>
        /// <param name="CHISQ">Chi squared for param set tested.</param>
        /// <param name="OCHISQ">Chi squared for previous param set.</param>
        /// <param name="curParams">Current Param Set.</param>    
        /// <param name="oldParams">Old Param Set.</param>
        /// <returns>True if convergence criteria are met.</returns>
        bool Converged(double Tolerance, double CHISQ, double OCHISHQ,
            double[] curParams, double[] oldParams);

        /// <summary> make the h1pw or h2th picture according to the picbox flag
        /// <para> updates ParamPictures</para>
        /// </summary>
        /// <param name="Units">TimeUnits for resulting parameters. </param>
        /// <param name="Size">160 or 240 dpi width for image size</param>
        /// <returns>Array of Bitmaps for Info Window</returns> 
        Bitmap[] ParamPictures(TimeUnits Units, int Size);

        /// <summary> 
        /// <para>UnNormalize the mean and sigma parameters</para>
        /// <remarks> make sure to call ReNormalizeParams, or GlobalData.Normalized FALSE  after your done</remarks></summary>
        /// <param name="NormalizedData">Normalized Data</param>
        /// <param name="RawData">Raw Data</param>
        /// <param name="NormalizedParams">Normalized Parameters</param>
        /// <param name="UnNormalizedParams">Unnormalized Parameters</param>
        /// <param name="TimeMultiplier"></param>
        void UnNormalizeParams(StandardData NormalizedData, StandardData RawData,
            double[] NormalizedParams, out double[] UnNormalizedParams,
            double TimeMultiplier);

        /// <summary> 
        /// <para>Returns GlobalData.AllA to System normalized values</para>
        /// This function SHOULD NOT be confused with "NormalizedData", the
        /// <para> data memory pointer that you have to switch between to</para>
        /// <para> normalize data and sense the current mode. ReNormalizeParams</para>
        /// <para> performes the needed action to synch GlobalData.AllA with the</para>
        /// <para> "LeastSquaresFit" doman.</para>
        /// <remarks> if you have  normalized data, consider using UnNormalizeParams </remarks></summary>
        /// <param name="NormalizedData">Normalized Data</param>
        /// <param name="RawData">Raw Data</param>
        /// <param name="UnNormalizedParams">Unnormalized Parameters</param>
        /// <param name="NormalizedParams">Normalized Parameters</param>
        /// <param name="TimeMultiplier"></param>
        void ReNormalizeParams(StandardData NormalizedData, StandardData RawData,
            double[] UnNormalizedParams, out double[] NormalizedParams,
            double TimeMultiplier);

        /// <summary> Creates a trend of the modeled data (YMOD)</summary>
        /// <param name="RawData">DataImport of RawSystem Trend Data</param>
        /// <param name="NormalizedData">DataImport of NormalizedDataSet Trend Data</param>
        /// <param name="NormalizedParams">NormalizedParams which we will need to normalize before modeling.</param>
        /// <param name="Flags">flags for generation</param>
        /// <param name="FitPV">Reference to "Plotting" DataTag that we will be receiving our enumeration.</param>
        /// <param name="R2">Goodness of fit. (R^2)</param>
        void PlotData(StandardData RawData, StandardData NormalizedData,
            double[] NormalizedParams, object Flags, DataTag FitPV,
            out double R2);
    }

    #region TimeUnits
    /// <summary>Time units for all datasets.</summary>
    public enum TimeUnits { Miliseconds = 0, Seconds = 1, Minutes = 2, Hours = 3, Days = 4, Null = 5 };
    #endregion
}
