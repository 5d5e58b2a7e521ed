/*
 * Runs a map or NPC switch as a processing task. Start sends a SwitchRequest for the session and
 * target id, then fires Started, and the handlers set Result and call Complete or Error. A reply
 * succeeds only when it parses as JSON, has no error key and contains state. A server error key
 * keeps the server's code, while other failures become UnknownError.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Server.Result;
using UnityEngine;

namespace Elravan.Server
{
    public class SendSwitchTask : IProcessingTask
    {
        private readonly string _sessionId;
        private readonly string _mapId;
        private readonly bool _isNpc;
        private SwitchRequest _request;

        public SendSwitchTask(string sessionId, string mapId, bool isNpc)
        {
            _sessionId = sessionId;
            _mapId = mapId;
            _isNpc = isNpc;
        }

        /// <summary>
        /// Raised once Start has started the request.
        /// </summary>
        public Action<SendSwitchTask> Started { get; set; }

        public Action<IProcessingTask> Complete { get; set; }
        public Action<IProcessingTask> Error { get; set; }

        public int Priority
        {
            get { return 0; }
        }

        public Dictionary<string, object> Response { get; private set; }

        public void Start()
        {
            Debug.Log("Sending switch");
            _request = new SwitchRequest(_sessionId, _mapId, _isNpc);
            _request.Complete += OnRequestComplete;
            _request.Error += OnRequestError;
            _request.Start();
            if (Started != null)
                Started(this);
        }

        /// <summary>
        /// Unsubscribes before stopping so that neither handler runs for the stopped request;
        /// _request stays set.
        /// </summary>
        public void Stop()
        {
            if (_request != null)
            {
                _request.Complete -= OnRequestComplete;
                _request.Error -= OnRequestError;
                _request.Stop();
            }
        }

        private void OnRequestComplete(HttpRequest request)
        {
            // Both handlers come off before acting, so a later event from this request is ignored.
            _request.Complete -= OnRequestComplete;
            _request.Error -= OnRequestError;
            
            Debug.Log("Switch recieved : " + request.ResponseBody);

            Response = _request.JsonBody;
            if (Response == null)
            {
                OnRequestError(request);
                return;
            }
            
            if (Response.ContainsKey("error"))
            {
                Result = JsonReader.CoerceType<RequestResult>(Response);
                if (Error != null)
                    Error(this);
                return;
            }

            // The reply must carry state; a body with neither error nor state becomes
            // UnknownError.
            if (!Response.ContainsKey("state"))
            {
                OnRequestError(request);
                return;
            }

            Result = new RequestResult {Error = ServerError.None};
            if (Complete != null)
                Complete(this);
        }
        
        private void OnRequestError(HttpRequest request)
        {
            _request.Complete -= OnRequestComplete;
            _request.Error -= OnRequestError;
            
            Result = new RequestResult{Error = ServerError.UnknownError};
            if (Error != null)
                Error(this);
        }

        public RequestResult Result { get; private set; }
    }
}
