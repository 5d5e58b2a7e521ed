/*
 * Callback contract told which URL type a processing action concerns.
 */
using Elravan.Server;

namespace Server
{
    public interface IProcessingListener
    {
        void ProcessingAction(UrlType type);
    }
}
