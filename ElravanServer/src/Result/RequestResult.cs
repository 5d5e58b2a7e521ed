/*
 * Common result shape: a JSON error code mapped to ServerError plus a message text.
 */
using JsonFx.Json;
using UnityEngine;

namespace Elravan.Server.Result
{
    public class RequestResult
    {
        [JsonName("error")]
        public ServerError Error { get; set; }

        [JsonName("message")]
        public string Message { get; set; }
    }
}
