/*
 * Subscribes by item ID with an update control, a tag and an OnBGSubscribe completion callback.
 */
using OPCDA.NET;

namespace TunerCommBase.TestingHelpers
{
    public interface IBGDataBind
    {
        void Subscribe(string itemID, object updControl, object tag, OnBGSubscribe onCompleted);
    }
}
