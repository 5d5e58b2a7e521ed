/*
 * Sends the queued commands from BatchStorage to the server as one task and reports the outcome
 * through Complete or Error. Start takes the pending items with Consume, logs their command names
 * and starts a BatchRequest. The handlers then clear the consumed items on success, resend once on
 * a hash mismatch, or fall into the shared error path. That path also clears the consumed items.
 * When the task was built with unsent set, it reports Complete instead of Error, and SafeFail
 * exposes that flag to callers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Server.Result;
using Elravan.SharedLogic;
using UnityEngine;

namespace Elravan.Server
{
    public class SendBatchTask : IProcessingTask
    {
        private readonly string _sessionId;
        private readonly BatchStorage _batchStorage;
        private readonly bool _unsent;

        private BatchRequest _request;
        private List<BatchItem> _batch;
        /// <summary>
        /// Makes Start send a request even when the storage is empty.
        /// </summary>
        private bool _force;
        
        public SendBatchTask(string sessionId, BatchStorage batchStorage, bool unsent, bool force)
        {
            _sessionId = sessionId;
            _batchStorage = batchStorage;
            _unsent = unsent;
            _force = force;
        }

        public Action<IProcessingTask> Complete { get; set; }
        public Action<IProcessingTask> Error { get; set; }

        public int Priority
        {
            get { return 0; }
        }

        public Dictionary<string, object> Response { get; private set; }

        public void Start()
        {
            // With nothing stored and no force, the task finishes at once without a request, which
            // leaves Result null.
            if (!_force && _batchStorage.Count == 0)
            {
                if (Complete != null)
                    Complete(this);
                return;
            }
            
            _batch = _batchStorage.Consume();
            // Builds a log line such as "Sending batch (2) [A,B]" from each item's command name.
            StringBuilder log = new StringBuilder(string.Format("Sending batch ({0}) [", _batch.Count));
            for (int i = 0; i < _batch.Count; ++i)
            {
                if (i != 0)
                    log.Append(",");
                log.Append(_batch[i].CommandName);
            }
            
            log.Append("]");
            Debug.Log(log);
            
            _request = new BatchRequest(_sessionId, _batch, false, _unsent);
            _request.Complete += OnNormalBatchRequestComplete;
            _request.Error += OnBatchRequestError;
            _request.Start();
        }

        public void Stop()
        {
            if (_request != null)
            {
                ClearRequestEvents(_request);
                _request.Stop();
                _request = null;
            }
        }

        /// <summary>
        /// The hash-mismatch retry subscribes OnBatchRequestError to Complete, so that pairing is
        /// removed here too; removing a handler that was never added has no effect.
        /// </summary>
        private void ClearRequestEvents(HttpRequest request)
        {
            request.Complete -= OnNormalBatchRequestComplete;
            request.Complete -= OnBatchRequestError;
            request.Error -= OnBatchRequestError;
        }

        private void OnNormalBatchRequestComplete (HttpRequest request)
        {
            ClearRequestEvents(request);
            
            Response = _request.JsonBody;
            if (Response == null)
            {
                OnBatchRequestError(request);
                return;
            }

            // A body with an error key is coerced into RequestResult so that its code decides
            // between a retry and a failure.
            if (Response.ContainsKey("error"))
            {
                Result = JsonReader.CoerceType<RequestResult>(Response);
                if (Result.Error == ServerError.HashMismatch)
                {
                    // Resends the same consumed batch with the third argument set to true. Both
                    // outcomes of that retry go to OnBatchRequestError, which keeps HashMismatch
                    // as the Result.
                    _request = new BatchRequest(_sessionId, _batch, true, _unsent);
                    _request.Complete += OnBatchRequestError;
                    _request.Error += OnBatchRequestError;
                    _request.Start();
                }
                else
                {
                    OnBatchRequestError(request);
                }
                return;
            }

            // On success the consumed items are dropped from storage.
            _batchStorage.ClearConsumed();
            Debug.Log("Send batch complete: " + request.ResponseBody);
            if (Complete != null)
                Complete(this);
        }

        private void OnBatchRequestError(HttpRequest request)
        {
            ClearRequestEvents(request);
            // Keeps a code already parsed from the response, such as HashMismatch, and otherwise
            // records UnknownError.
            if (Result == null || Result.Error == ServerError.None)
                Result = new RequestResult { Error = ServerError.UnknownError };
            
            // The consumed items are dropped on failure as well as on success.
            _batchStorage.ClearConsumed();

            if (_unsent)
            {
                Debug.Log("Send batch complete: " + request.ResponseBody);
                if (Complete != null)
                    Complete(this);
            }
            else
            {
                if (request != null && request.ResponseBody != null)
                {
                    string error = "Send batch error: " + request.ResponseBody;
                    // Tries to append the server's message, turning literal \n sequences into line
                    // breaks; any parse or cast failure leaves the plain error text.
                    try
                    {
                        var serverResponse = JsonReader.Deserialize(_request.ResponseBody) as Dictionary<string, object>;
                        if (serverResponse.ContainsKey("message"))
                            error += "\nBatch difference: \n" + ((string)serverResponse["message"]).Replace("\\n", "\n");
                    }
                    catch (Exception)
                    {
                    }
                    
                    Debug.LogError(error);
                }
                else
                {
                    Debug.LogWarning("empty response");
                }
                if (Error != null)
                    Error(this);
            }
        }

        public RequestResult Result { get; private set; }
        

        public bool SafeFail { get { return _unsent; } }
    }
}
