/*
 * Exposes an enumerable of online MFG codes, an OnlineMFGCodesChanged event, and an array of comm
 * DLL names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TunerCommBase;

namespace TunerCommBase.Interfaces
{
    public interface IOnlineControllerProvider
    {

        IEnumerable<string> OnlineMFGCodes { get; } 
 

        event EventHandler OnlineMFGCodesChanged;
        string[] CommDlls { get; }
    }
}
