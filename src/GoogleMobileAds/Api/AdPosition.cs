namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Banner ad position.
  /// </summary>
  public enum AdPosition
  {
    /// <summary>Ad will be located at the top of the screen</summary>
    Top = 0,
    /// <summary>Ad will be located at the bottom of the screen</summary>
    Bottom = 1
  }
}
