/*
 * JSON-mapped holder for an init response whose error field is a plain string.
 */
using JsonFx.Json;

namespace Elravan.Server.Result
{
    public class InitResult
    {
        [JsonName("error")]
        public string Error { get; set; }
    }
}
