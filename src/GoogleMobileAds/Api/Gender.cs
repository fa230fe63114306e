namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Desired gender
  /// </summary>
  public enum Gender
  {
    /// <summary>Specifies that gender is not known</summary>
    Unknown = 0,
    /// <summary>Specifies the user is male</summary>
    Male = 1,
    /// <summary>Specifies the user is female</summary>
    Female = 2
  }
}
