/*
 * Stands in for the ads plug-in's ad request and its builder (not in src/): a request with no
 * targeting, which is all the game builds.
 */
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}
}
