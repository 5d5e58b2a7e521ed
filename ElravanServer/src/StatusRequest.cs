/*
 * HTTP request to the Status URL, sent with the action name "status".
 */
using Elravan.Network;
using Elravan.SharedLogic;

namespace Elravan.Server
{
    public class StatusRequest : HttpRequest
    {
        public StatusRequest() : base(UrlType.Status, "status")
        {
        }
    }
}
