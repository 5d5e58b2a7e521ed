using System;
using Elravan.Network;

namespace Elravan.Auth
{
  /// <summary>
  /// A running call to the server; ErrorCode tells a network failure from the others.
  /// </summary>
  internal interface IServerCall : IDisposable
  {
    LoaderErrorCode ErrorCode { get; }
  }
}
