/*
 * HTTP request that moves the session to a map or an NPC, sending the session id and target id
 * under the Switch action.
 */
using System.Collections.Generic;
using Elravan.Network;
using UnityEngine;

namespace Elravan.Server
{
    public class SwitchRequest : HttpRequest
    {
        private readonly string _sessionId;
        private readonly string _mapId;
        private readonly bool _isNpc;
        
        public SwitchRequest(string sessionId, string mapId, bool isNpc) : base(UrlType.SwitchRoom, ProcessingAction.Switch.ToString())
        {
            _sessionId = sessionId;
            _mapId = mapId;
            _isNpc = isNpc;
        }

        protected override List<IHttpField> GenerateRequestFields()
        {
            return new List<IHttpField>
            {
                new HttpVariable("sessionId", _sessionId),
                new HttpVariable(_isNpc ? "npcId" : "mapId", _mapId),
            };
        }
    }
}
