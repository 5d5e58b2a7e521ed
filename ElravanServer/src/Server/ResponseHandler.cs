using Elravan.Server;
using System;

namespace Server
{
    /// <summary>
    /// Handlers form a chain. The innermost handler processes first, and each outer handler runs
    /// its ProcessAction only after the handler inside it reports done.
    /// </summary>
    public abstract class ResponseHandler
    {
        protected ResponseHandler _innerHandler;
        protected HttpRequest _request;
        protected bool _keepProcessing = true;
        public event Action<bool> HandleDone;

        protected abstract void ProcessAction(HttpRequest request);

        /// <summary>
        /// Appends to the far end of the chain, so handlers added later run before those added
        /// earlier.
        /// </summary>
        public void AddHandler(ResponseHandler handler)
        {
            if (_innerHandler == null)
            {
                _innerHandler = handler;
            }
            else
            {
                _innerHandler.AddHandler(handler);
            }
        }

        /// <summary>
        /// Clears HandleDone and then fires it once, so a listener may subscribe again while it
        /// runs. A false anywhere sticks, because _keepProcessing is only ever ANDed.
        /// </summary>
        protected void ProcessDoneEvent(bool keepGoing)
        {
            _keepProcessing &= keepGoing;
            var handleDone = HandleDone;
            HandleDone = null;
            if (handleDone != null)
                handleDone(_keepProcessing);
        }

        public void Handle(HttpRequest request)
        {
            _request = request;
            if (_innerHandler != null)
            {
                // Subscribe before calling Handle, so an inner handler that finishes synchronously
                // is still observed.
                _innerHandler.HandleDone += InnerHandlerOnHandleDone;
                _innerHandler.Handle(request);
            }
            else
            {
                ProcessAction(_request);
                _request = null;
            }
        }

        private void InnerHandlerOnHandleDone(bool keepProcessing)
        {
            // Unsubscribe first, so the next Handle call on this handler attaches exactly one
            // listener.
            _innerHandler.HandleDone -= InnerHandlerOnHandleDone;
            _keepProcessing &= keepProcessing;
            var request = _request;
            ProcessAction(request);
            // The next request may already have been handed in while ProcessAction ran.
            if (_request == request)
                _request = null;
        }
    }
}
