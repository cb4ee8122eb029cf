/*
 * Contract for a panel that takes config, static and live data through LoadTags and exposes a
 * button name and its Control; internal by default.
 */
using System;
using TunerCommBase;
using System.Windows.Forms;

namespace LP_Tuner.Forms.StatisticsPanels
{
    interface IStatsPanel
    {
        void LoadTags(ConfigData Config, StaticData Static, LiveData Live);
        String ButtonName { get; }
        Control ControlReference { get; }
    }
}
