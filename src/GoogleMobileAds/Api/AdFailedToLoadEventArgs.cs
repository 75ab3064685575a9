namespace GoogleMobileAds.Api {
  using System;
  using UnityEngine;

  /// <summary>
  /// GoogleMobileAds.Api.AdFailedToLoadEventArgs contains information about
  /// the error that occurs when loading a ad.
  /// </summary>
  public class AdFailedToLoadEventArgs : EventArgs {
    /// <summary>
    /// A human-readable error message.
    /// </summary>
    public string Message {
      // The public setter lets whoever raises the failure event fill in the message.
      get;
      set;
    }
  }
}
