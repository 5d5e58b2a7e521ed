/*
 * Reconciles a newly connected secondary social account with the current AuthData. Unless the
 * stored link for its code already equals its id, Auther reports which account owns the link, and
 * the handler then links it to the current user, resaves it, or shows a selector or relink dialog.
 * Depending on the choice, the primary platform may be logged out before a new account is created
 * or the other account is selected.
 */
using Elravan.Network;
using Elravan.Server;
using Elravan.Social;
using UnityEngine;

namespace Elravan.Auth
{
  internal class SecondaryAuthHandler : AuthHandlerBase
  {
    public SecondaryAuthHandler(
        IAuthManager authManager, 
        ISocialManager socialManager, 
        IOdinProvider odinProvider, 
        ILinkConflictResolverFactory uiFactory, 
        IAppReloader appReloader,
        AuthDataStorage storage,
        string linkCode,
        string linkId,
        object linkKey,
        bool isTester = false)
      : base(authManager, socialManager, odinProvider, uiFactory, appReloader, storage, linkCode, linkId, linkKey, isTester)
    {
    }
    
    public override void Start()
    {
      Debug.Log($"AuthHandler: {_linkCode} (secondary) id = {_linkId} connected");
      _authData = _authManager.AuthData;
      
      var currentLink = _authData.GetLink(_linkCode);
      // Unlike the primary handler, a missing link and a different stored link share this branch;
      // currentLink tells them apart below.
      if (currentLink != _linkId)
      {
        var auther = new Auther(_linkCode, _linkId, _linkKey);
        _request = auther;
        auther.Start(
          linkedData =>
          {
            if (linkedData == null)
            {
              if (currentLink == null)
              {
                LinkThis(_authData, CallComplete);
              }
              else
              {
                // No account owns the link but this code is already bound locally to another id,
                // so the selector is shown with no second account.
                ShowSelectUi(_authData, null, _uiFactory.CreateSecondarySelector, 
                  selected =>
                  {
                    // A null choice logs out the primary platform and starts a new account; any
                    // other choice links this id to the current user.
                    if (selected == null)
                    {
                      _socialManager.Logout(_authManager.PrimaryPlatform);
                      CreateNewId();
                    }
                    else
                    {
                      LinkThis(_authData, CallComplete);
                    }
                  });
              }
            }
            else if (_authData.UserId == linkedData.UserId)
            {
              ResaveLink();
            }
            else
            {
              ShowSelectUi(_authData, linkedData, _uiFactory.CreateSecondaryRelink,  
                selected =>
                {
                  // Keeping the current user links this id here; choosing the other account logs
                  // out the primary platform before switching to it.
                  if (selected.UserId == _authData.UserId)
                  {
                    LinkThis(_authData, CallComplete);
                  }
                  else
                  {
                    _socialManager.Logout(_authManager.PrimaryPlatform);
                    SelectOtherId(selected);
                  }
                });
            }
          }, CallError);
      }
      else
      {
        // The stored link already equals this id, so no request is made.
        Debug.Log("Link is already in storage");
        CallComplete();
      }
    }
  }
}
