using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Interface between CustomNativeTemplateAd class and the underlying ad/ad loader object.
	public interface ICustomNativeTemplateClient
	{
        // Returns the template id of this custom native template ad.
		string GetTemplateId();
		/// <summary>
		/// Returns the image bytes stored under the given asset key of this ad. Keys come from
		/// GetAvailableAssetNames.
		/// </summary>
		byte[] GetImageByteArray(string key);


        // Returns the asset names available for this custom native template ad.
		List<string> GetAvailableAssetNames();


        // Returns the string data that is associated with the input key in the
        // custom native template ad.
		string GetText(string key);

        // Programmatically performs the clickthrough action of this custom native template
        // ad with the asset keyed by the input key.
		void PerformClick(string assetName);

        // If the publisher notices that an impression has been recorded for a given Custom
        // Native Template Ad loaded, the publisher should call this method.
		void RecordImpression();
	}
}
