/*
 * Stands in for the ads plug-in's failed-to-load event arguments (not in src/): the reason.
 */
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}
}
