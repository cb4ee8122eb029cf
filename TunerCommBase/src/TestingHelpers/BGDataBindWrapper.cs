/*
 * Adapts an OPCDA.NET BGDataBind to IBGDataBind by passing every Subscribe call unchanged to the
 * wrapped instance.
 */
using System;
using OPCDA.NET;

namespace TunerCommBase.TestingHelpers
{
    public class BGDataBindWrapper : IBGDataBind
    {
        private BGDataBind core;

        public BGDataBindWrapper(BGDataBind Core) { core = Core; }


        public void Subscribe(string itemID, object updControl, object tag, OnBGSubscribe onCompleted)
        {
            core.Subscribe(itemID, updControl, tag, onCompleted);
        }
    }


}
