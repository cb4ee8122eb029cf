using System.ComponentModel;

namespace JalsaLia.Enums.Modeling
/// <summary>  
/// Enums required for Modeling Methodology
/// </summary>
{
    #region ModelTypes
    /// <summary>  Enumeration of all possible ModelTypes, with associated number of parameters and process output.
    /// <para> Order Non-Integrating</para>
    /// <list type="bullet">    
    /// <item>FO - First Order Process  Gs = _a / (_1t + 1) </item>
    /// <item>FOPDT Gs = _a / (_T1s + 1)e^(-Ls) </item>
    /// <item>SOint - Second Order Interacting Process, Repeated Filters Gs = _a / (T1s + 1)^2   </item>
    /// <item>SOPDTint Gs = _a / (T1s + 1)^2e^(-Ls) </item>
    /// <item>SO - Second Order Over-Damped Process General Gs = _a / (T1s + 1)(T2s + 1)</item>
    /// <item>SOPDT Gs = _a / (T1s + 1)(T2s + 1)e^(-Ls) </item>
    /// <item>SOlead - Second Order Lead Process Gs = _a / (Ms + 1)(T1s + 1)(T2s + 1) Supports negative LED values.</item>
    /// <item>SOPDTlead Gs  = _a / (_2s + 1)(_1s + 1)κ² </item>
    /// <item>SOunderD - Second Order Under-Damped Process Gs = _a /(τ^2)s² + 2*Xi*τ*s + 1</item>
    /// <item>SOPDTunderD Gs  = _a /(_1^2)s² + 2*_2*_1*s + 1)</item>
    /// <item>FOint - First Order Integrating Process  Gs = _a / (_1s)  </item>
    /// <item>FOPDTint Gs = _a / _2 (_1s)e^(-Ls) </item>
    /// <item>FOintCO - First Order Integrating Process Continuous, Non-Tangential Control Gs = _a / (_1s)(_1s + _2)  </item>
    /// <item>FOPDTintCO Gs = _a / (_1s)(_2s + _3) e^(-Ls) </item>
    /// <item>SOPDTintCO Gs  = _a / (_1(_2s + 1)^2s)e^(-Ls) Supports negative LED values, for inverse response.</item>
    /// </list>
    /// </summary>    
    [Category("JalsaLia")]
    public enum ModelTypes
    {
        //process is preceded by comment: notation from http://en.wikipedia.org/wiki/Control_theory
        //Order ,Non-Integrating
        FO = 1
        //General U(t) = _1α(S°(t)-_2) - (1-α)Ẏ
                /// <summary>First Order Process  Gs = _a / (_1t + 1) </summary>
        , FOPDT  //Gs = _a / (_T1s + 1)e^(-Ls)
        , SOint //Gs = _a / (T1s + 1)^2
        , SOPDTint //Gs = _a / (T1s + 1)^2e^(-Ls)
        , SO //General Gs = _a / (T1s + 1)(T2s + 1)
        , SOPDT //Gs = _a / (T1s + 1)(T2s + 1)e^(-Ls)
        , SOlead //Gs = _a / (Ms + 1)(T1s + 1)(T2s + 1)
        , SOPDTlead //Gs  = _a / (_2s + 1)(_1s + 1)κ²
        , SOunderD //Gs = _a /(τ^2)s² + 2*Xi*τ*s + 1
        , SOPDTunderD //Gs  = _a /(_1^2)s² + 2*_2*_1*s + 1)
        //Order ,Integrating
        , FOint //Gs = _a / (_1(s))
        , FOPDTint //Gs = _a / _2 (_1(s))e^(-Ls)
        , FOintCO //Gs = _a / (_1(s)(_1s + _2))
        , FOPDTintCO //Gs = _a / (_1(s)(_2s + _3)) e^(-Ls)
        , SOPDTintCO //Gs  = _a / (_1(_2s + _3)^2 s)e^(-Ls)
    }
    #endregion

    #region TimeUnits
    /// <summary> Type of time base.</summary>
    public enum TimeUnits { mSec = 0, Sec = 1, Min = 2, Hr = 3, DateTime = 4 };
    #endregion    
}
