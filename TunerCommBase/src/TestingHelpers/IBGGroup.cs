/*
 * Group operations that each take a caller tag and a completion callback: add item definitions,
 * read by item identification or by server handle, and write item values.
 */
using OPCDA.NET;
using OPC.Common;

namespace TunerCommBase.TestingHelpers
{
    public interface IBGGroup
    {
        void AddItems(OPCItemDef[] items, object tag, OnBGGrpAddItems onCompleted);
        void Read(ItemIdentification[] itemDefs, object tag, OnBGGrpRead onCompleted);
        void Read(int[] serverHandles, object tag, OnBGGrpRead onCompleted);
        void Write(ItemValue[] values, object tag, OnBGGrpWrite onCompleted);
    }
}
