/*
 * A task that, once finished, exposes the parsed server response dictionary and its outcome.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Server.Result;

namespace Elravan.Server
{
    public interface IProcessingTask : ITask<IProcessingTask>
    {
        Dictionary<string, object> Response { get; }
        RequestResult Result { get; }
    }
}
