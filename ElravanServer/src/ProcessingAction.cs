/*
 * Names of processing actions; SwitchRequest passes the name of Switch to its base request.
 */
namespace Elravan.Server
{
    public enum ProcessingAction
    {
        Batch,
        Init,
        Switch,
    }
}
