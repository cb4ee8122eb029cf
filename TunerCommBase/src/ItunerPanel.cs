using System;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using TunerCommBase;

namespace TunerCommBase
{
    /// <summary>
    ///  Interface for all access to control panel - changed to inherit from the SAVERESTORE interface so we're safe there
    /// </summary>
    public interface ItunerPanel: IXMLSaveRestore
    {
        /// <summary>
        /// These members match Control's public members, so a Windows Forms control satisfies them
        /// without extra code.
        /// </summary>
        DockStyle Dock { get; set; }
        bool Visible { get; set; }


        /// <summary>
        /// The tab for this panel to place controls on
        /// </summary>
        RibbonTab RibbonTab { get; }

        /// <summary>
        /// Ok to go to the next step in the app (like turn tuning wizard.
        /// </summary>
        bool OkToGoToNextStep { get; }

        /// <summary>
        /// Settable by the owner, unlike OkToGoToNextStep, which only the panel reports.
        /// </summary>
        bool FirstTimeInStep { get; set; }

        /// <summary>
        /// Event for "OkToGoToNextStep" changed.
        /// </summary>
        event EventHandler NextOk_Changed;

        // All the location pieces - Save Restore default version does this for you (the .visible property above does)

        int Height { get; set; }
        int Width { get; set; }
        int Left { get; set; }
        int Top { get; set; }

        /// <summary>
        /// Call this during app init to provide access to the rest of the global run-time data
        /// </summary>
        /// <param name="Static"></param>
        /// <param name="Config"></param>
        void LinkWithCoordinator(StaticData Static, ConfigData Config, TunerCommBase.Coordination.CommCoordinator Comm,
            MFGInfo MFG, object Flags);

        /// <summary>
        /// Call this to tell the module to restore values from the TunerSaveRestore
        /// Called only after linkwith the coordinator and only if a Restore file was specified.
        /// </summary>
        void Restore();

        /// <summary>
        /// Provides window to send a comme
        /// </summary>
        void CommandLineStart();

    }
}
