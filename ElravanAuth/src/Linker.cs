/*
 * Brings a user's social links in line with the server and then links whatever is still missing.
 * Callers register candidate links with Add and then call Start: a LinkGetter fetches the links
 * the server holds for the user, these replace the links stored in AuthData, and every registered
 * link not already present becomes a LinkTask run through a TaskQueue. A failure in the fetch or
 * in any task is raised through the Error event, and Dispose stops the fetch and the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Network;

namespace Elravan.Auth
{
  internal class Linker : IDisposable
  {
    public event Action<Linker> Error;
    
    private readonly AuthData _authData;
    private readonly AuthDataStorage _storage;
    private LinkGetter         _linkGetter;

    private readonly List<LinkData> _linkData = new List<LinkData>();

    private readonly TaskQueue<LinkTask> _queue = new TaskQueue<LinkTask>();

    public Linker(AuthData authData, AuthDataStorage storage)
    {
      _authData = authData;
      _storage = storage;
    }

    /// <summary>
    /// Only the first registration per link code is kept; a later call with the same code but
    /// another id or key is ignored.
    /// </summary>
    public void Add(string linkCode, string linkId, object linkKey)
    {
      if (_linkData.FirstOrDefault(d => d.LinkCode == linkCode) != null)
        return;
      
      _linkData.Add(
        new LinkData
        {
          LinkCode = linkCode,
          LinkId = linkId,
          LinkKey = linkKey
        });
    }
    
    void OnError()
    {
      if (Error != null)
        Error(this);
    }

    public void Start(Action onComplete)
    {
      _linkGetter = new LinkGetter(_authData.UserId);
      _linkGetter.Start(
        links =>
        {
          _authData.ClearLinks();
          foreach (var pair in links)
          {
            _authData.SetLink(pair.Key, pair.Value);

            // A pending link counts as done only when both code and id match the server; the same
            // code with another id stays pending and is linked again.
            var data = _linkData.FirstOrDefault(d => d.LinkCode == pair.Key && d.LinkId == pair.Value);
            if (data != null)
              _linkData.Remove(data);
          }
          
          // What remains here are links the server lacks, and each becomes its own task sharing
          // this AuthData and storage.
          foreach (var data in _linkData)
          {
            var task = new LinkTask(_authData, _storage, data.LinkCode, data.LinkId, data.LinkKey);
            
            task.Error += _ => OnError();
            _queue.Add(task); 
          }

          _queue.Complete += t => { onComplete(); };
          _queue.Start();
        }, 
        _ => OnError());
    }

    public void Dispose()
    {
      _linkGetter.Dispose();
      _queue.StopImmediately();
      _queue.Clear();
    }

    private class LinkData
    {
      public string LinkCode { get; set; }
      public string LinkId { get; set; }
      public object LinkKey { get; set; }
    }
  }
}
