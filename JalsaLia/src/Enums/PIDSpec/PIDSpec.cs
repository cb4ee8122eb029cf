using System.ComponentModel;
namespace JalsaLia.Enums.PIDSpec
{
    #region Reset modes
    /// <summary> Reset Mode</summary>
    [Category("JalsaLia")]
    public enum Reset { Time = 0, Rate = 1 };

    /// <summary> ON_MEAS or ON_ERROR</summary>
    [Category("JalsaLia")]
    public enum ON_EM { On_ERROR = 0, On_Meas = 1 };
    #endregion

    #region Filter Forms
    /// <summary> Serial or Parallel filter</summary>
    [Category("JalsaLia")]
    public enum FilterForms { STANDARD = 0, PARALLEL = 1 };
    #endregion

    #region PID Forms
    /// <summary> Ideal or Interacting PID form.</summary>
    [Category("JalsaLia")]
    public enum PidForms { IDEAL = 0, INTERACTING = 1, INDEPENDENT = 2 };
    #endregion

    #region Gain or Proportional Band
    /// <summary> Gain or Proportional Band</summary>
    [Category("JalsaLia")]
    public enum GainOrPB { Gain = 0, PBand = 1 };
    #endregion

    #region SpecialCase
    /// <summary>
    /// Values are explicit, so reordering members does not change the number of any member. None is
    /// 0, which makes it the value of an unset field.
    /// </summary>
    [Category("JalsaLia")]
    public enum SpecialCase { None = 0, Metso = 1, Quavito = 2 }
    #endregion
}
