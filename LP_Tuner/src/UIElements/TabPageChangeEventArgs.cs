/*
 * Carries a tab switch to event handlers: the tab shown now and the tab about to be shown, both
 * fixed at construction, plus a Cancel flag that handlers can set.
 */
using System;
using System.Windows.Forms;

namespace LP_Tuner.UIElements
{
    public class TabPageChangeEventArgs : EventArgs
    {
        private TabPage _Selected = null;
        public TabPage CurrentTab
        {
            get
            {
                return _Selected;
            }
        }
        private TabPage _PreSelected = null;
        public TabPage NextTab
        {
            get
            {
                return _PreSelected;
            }
        }

        public bool Cancel = false;

        public TabPageChangeEventArgs(TabPage CurrentTab, TabPage NextTab)
        {
            _Selected = CurrentTab;
            _PreSelected = NextTab;
        }
    }
}
