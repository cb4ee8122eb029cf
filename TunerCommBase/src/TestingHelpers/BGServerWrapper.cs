/*
 * Exposes a BGServer through IBGServer by subclassing it. Most members forward straight to the
 * base class. AddGroup and AddDataBind instead pack the caller's tag and callback into a private
 * TagWrapper and hand the base class their own completion handler. That handler unpacks the
 * wrapper, wraps the resulting BGGroup or BGDataBind in its adapter, and then calls the caller's
 * callback with the original tag. Callers therefore only ever receive interface types.
 */
using OPCDA.NET;
using System.Windows.Forms;

namespace TunerCommBase.TestingHelpers
{
    //The IBGDataBind's Subscribe method takes an object as an "Update Control", presumably in order to serve any possible BG implementation.
    public class BGServerWrapper : BGServer, IBGServer
    {
        public BGServerWrapper(Form owner) : base(owner) { }


        public void AddGroup(string groupName, bool active, int requestedUpdateRate, int clientHandle, DataChangeEventHandler DataChangedHandler, object tag, OnBGSrvAddGroupWrapper onCompleted)
        {
            // The caller's tag travels inside the TagWrapper, so AddGroupComplete can restore it
            // and find which callback to invoke.
            base.AddGroup(groupName, active, requestedUpdateRate, clientHandle, DataChangedHandler, new TagWrapper() { Tag = tag, Callback = onCompleted }, AddGroupComplete);
        }

        private void AddGroupComplete(BGException ex, BGGroup group, object tag)
        {
            // The tag here is the TagWrapper built in AddGroup, because this private handler is
            // passed to the base class only from there.
            var tagWrapper = (tag as TagWrapper);

            ((OnBGSrvAddGroupWrapper)tagWrapper.Callback).Invoke(ex, new BGGroupWrapper(group), tagWrapper.Tag);
        }




        public void AddDataBind(string name, int requestedUpdateRate, object tag, OnBGSrvAddDataBindWrapper onCompleted)
        {
            // Uses the same wrap-and-unwrap scheme as AddGroup, with AddDataBindComplete as the
            // handler.
            base.AddDataBind(name, requestedUpdateRate, new TagWrapper() { Tag = tag, Callback = onCompleted }, AddDataBindComplete);
        }

        private void AddDataBindComplete(BGException ex, BGDataBind DataBind, object tag)
        {
            var tagWrapper = (tag as TagWrapper);
            ((OnBGSrvAddDataBindWrapper)tagWrapper.Callback).Invoke(ex, new BGDataBindWrapper (DataBind), tagWrapper.Tag);
        }
        /// <summary>
        /// These explicit implementations read and write the base BGServer members directly, so
        /// values set through either view stay in step.
        /// </summary>
        bool IBGServer.DeclareV2
        {
            get { return base.DeclareV2; }
            set { base.DeclareV2 = value; }
        }

        bool IBGServer.IsConnected
        {
            get { return base.IsConnected; }
        }

        string IBGServer.Name
        {
            get { return base.Name; }
        }

        int IBGServer.ServerCheckInterval
        {
            get
            {
                return base.ServerCheckInterval;
            }
            set
            {
                base.ServerCheckInterval = value;
            }
        }

        int IBGServer.ServerResponseLimit
        {
            get
            {
                return base.ServerResponseLimit;
            }
            set
            {
                base.ServerResponseLimit = value;
            }
        }


        void IBGServer.Connect(string serverName, object tag, OnBGSrvConnected onCompleted)
        {
            base.Connect(serverName, tag, onCompleted);
        }

        void IBGServer.Connect(OPC.Common.Host host, string serverName, object tag, OnBGSrvConnected onCompleted)
        {
            base.Connect(host, serverName, tag, onCompleted);
        }

        void IBGServer.Disconnect(object tag, OnBGSrvDisconnected onCompleted)
        {
            base.Disconnect(tag, onCompleted);
        }

        void IBGServer.Dispose()
        {
            base.Dispose();
        }

        void IBGServer.GetProperties(string[] itemIDs, bool returnValues, int[] propertyIDs, object tag, OnBGSrvGetProperties onCompleted)
        {
            base.GetProperties(itemIDs, returnValues, propertyIDs, tag, onCompleted);
        }

        /// <summary>
        /// Callback is stored as object, and each completion handler casts it back to its own
        /// delegate type.
        /// </summary>
        private class TagWrapper
        {
            public object Tag;
            public object Callback;
        }
    }
}
