/*
 * Runs the init handshake as a processing task. Start sends an InitRequest with the user id, auth
 * key and logic build id. The handlers turn the reply into Result and a Complete or Error
 * callback, and each unsubscribes both handlers before acting. A reply counts as success only when
 * it parses as JSON, has no error key, and contains both sessionId and state.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Server.Result;
using Elravan.SharedLogic;
using UnityEngine;
using JsonFx.Json;

namespace Elravan.Server
{
    public class SendInitTask : IProcessingTask
    {
        private readonly string _userId;
        private readonly string _authKey;
        private readonly string _logicBuildId;
        private InitRequest _request;

        public SendInitTask(string userId, string authKey, string logicBuildId)
        {
            _userId = userId;
            _authKey = authKey;
            _logicBuildId = logicBuildId;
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
            Debug.Log("Sending init");
            _request = new InitRequest(_userId, _authKey, _logicBuildId);
            _request.Complete += OnRequestComplete;
            _request.Error += OnRequestError;
            _request.Start();

        }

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
            _request.Complete -= OnRequestComplete;
            _request.Error -= OnRequestError;
            
            SafeLog("Init recieved : " + request.ResponseBody);

            Response = _request.JsonBody;
            if (Response == null)
            {
                OnRequestError(request);
                return;
            }
            
            // A server-reported error is coerced into RequestResult and passed on directly, so it
            // keeps the server's code instead of UnknownError.
            if (Response.ContainsKey("error"))
            {
                Result = JsonReader.CoerceType<RequestResult>(Response);
                if (Error != null)
                    Error(this);
                return;
            }

            // Both keys must be present; missing either one becomes UnknownError through
            // OnRequestError.
            if (!Response.ContainsKey("sessionId")||
                !Response.ContainsKey("state"))
            {
                OnRequestError(request);
                return;
            }

            Result = new RequestResult {Error = ServerError.None};
            if (Complete != null)
                Complete(this);
        }

        /// <summary>
        /// Logs the message in chunks of at most 8192 characters. A 20000-character body logs as
        /// 8192, 8192 and 3616 characters, and an empty message logs nothing.
        /// </summary>
        private void SafeLog(string message)
        {
            const int maxSegmentSize = 8192;
            for (int start = 0; start < message.Length;)
            {
                int length = Math.Min(message.Length - start, maxSegmentSize);
                Debug.Log(message.Substring(start, length));
                start += length;
            }
        }

        private void OnRequestError(HttpRequest request)
        {
            _request.Complete -= OnRequestComplete;
            _request.Error -= OnRequestError;
            
            // A transport failure, missing JSON or an incomplete reply all end here as
            // UnknownError.
            Result = new RequestResult(){Error = ServerError.UnknownError};
            if (Error != null)
                Error(this);
        }
        
        
        public RequestResult Result { get; private set; }
    }
}
