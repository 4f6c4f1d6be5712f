/*
 * Event arguments holding a single settable Message string.
 */
using System;

namespace GoogleMobileAds.Api {
  public class AdFailedToLoadEventArgs : EventArgs {
    public string Message { get; set; }
  }
}
