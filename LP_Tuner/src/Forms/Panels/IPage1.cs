/*
 * Contract for a page exposing its selected row and count, a nextOk flag, Reset and visibility.
 */
using System.Windows.Forms;

namespace LP_Tuner.Forms.Panels
{
    public interface IPage1
    {
        int selectedRowCount { get; }
        bool nextOk { get; set; }
        void Reset();
        string selectedRow { get; }
        bool Visible { get; set; }
    }
}
