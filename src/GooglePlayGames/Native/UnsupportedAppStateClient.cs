/*
 * Implements AppStateClient by refusing all work: both methods throw NotImplementedException with
 * the construction message, and no listener is ever called.
 */
using System;
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Native {
internal class UnsupportedAppStateClient : AppStateClient {
  private readonly string mMessage;

  internal UnsupportedAppStateClient(string message) {
    // Message is fixed here for both methods.
    mMessage = Misc.CheckNotNull(message);
  }

  public void LoadState(int slot, OnStateLoadedListener listener) {
    throw new NotImplementedException(mMessage);
  }

  public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener) {
    throw new NotImplementedException(mMessage);
  }
}
}
