/*
 * Adapts an OPCDA.NET BGGroup to IBGGroup. Each call, including both Read overloads, goes
 * unchanged to the wrapped group with the caller's tag and completion callback.
 */
using OPCDA.NET;

namespace TunerCommBase.TestingHelpers
{
    public class BGGroupWrapper : IBGGroup
    {
        private BGGroup core;

        public BGGroupWrapper(BGGroup Core) { core = Core; }


        /// <summary>
        /// The members are explicit interface implementations, so they can be called only through
        /// an IBGGroup reference.
        /// </summary>
        void IBGGroup.AddItems(OPCItemDef[] items, object tag, OnBGGrpAddItems onCompleted)
        {
            core.AddItems(items, tag, onCompleted);
        }

        void IBGGroup.Read(ItemIdentification[] itemDefs, object tag, OnBGGrpRead onCompleted)
        {
            core.Read(itemDefs, tag, onCompleted);
        }

        void IBGGroup.Read(int[] serverHandles, object tag, OnBGGrpRead onCompleted)
        {
            core.Read(serverHandles, tag, onCompleted);
        }

        void IBGGroup.Write(OPCDA.NET.ItemValue[] values, object tag, OnBGGrpWrite onCompleted)
        {
            core.Write(values, tag, onCompleted);
        }
    }
}
