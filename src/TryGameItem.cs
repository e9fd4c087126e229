/*
 * Describes a promoted game with links for the Apple, Google and Amazon stores. isEligible decides
 * whether the item is listed on the current device, and openUrl opens the matching store link or
 * links.
 */
using UnityEngine;

public class TryGameItem : MonoBehaviour 
{ 
	// UI
	public bool isNew;
	public string spriteIconName;

	public bool isInUse = true;
	public bool isShowInGridUI = true;

	public string headline = "Store Item";
	public string decription = "Store Item Desription";
	public string appleLink = string.Empty;
	public string googleLink = string.Empty;
	public string amazonLink = string.Empty;
	/// <summary>
	/// Each platform check can set eligible, but none clears it. A non-mobile device is always
	/// eligible as long as the item is in use.
	/// </summary>
	public bool isEligible ()
	{
		bool eligible = false;

		// Only if developer has marked item in use, check for elgibility
		if (this.isInUse)
		{
			// If string is not empty
			if (Device.isDeviceIos() && !appleLink.Equals(string.Empty))
			{
				eligible = true;
			}
			
			// If string is not empty
			if (Device.isDeviceAndroid())
			{
				// Example: on Android with the Amazon store and an empty amazonLink, the else-if
				// still checks googleLink, so a non-empty googleLink makes the item eligible.
				if (App.Instance.store == Stores.Store.AMAZON_APPS && !amazonLink.Equals(string.Empty))
				{
					eligible = true;
				}
				else if (!googleLink.Equals(string.Empty))
				{
					eligible = true;
				}
			}

			// If device is not mobile
			if (!Device.isDeviceMobile())
			{
				eligible = true;
				log("Device is not mobile, all items are eligible.");
			}
		} 
		else
		{
			log ("Developer decided is not in use");
		}

		// Return condition
		return eligible;
	}
	
	/// <summary>
	/// The checks are independent ifs, not else-ifs. On a non-mobile device all three links are
	/// opened, including empty ones.
	/// </summary>
	public void openUrl ()
	{	
		// If device is not mobile
		if (!Device.isDeviceMobile())
		{
			log("Device is not mobile, openinning all items");
			Application.OpenURL (appleLink);
			Application.OpenURL (googleLink);
			Application.OpenURL (amazonLink);
		}
		if (Device.isDeviceIos ())
		{
			log ("Device is iOS, openning, " +appleLink);
			Application.OpenURL (appleLink);
		}
		if (Device.isDeviceAndroid ())
		{
			log ("Device is android, will check store...");

			// On Android, any store other than AMAZON_APPS opens the Google link.
			if (App.Instance.store == Stores.Store.AMAZON_APPS)
			{
				log ("Store is Amazon, openning, " +amazonLink);
				Application.OpenURL (amazonLink);	
			}
			else
			{
				log ("Store is Unknown, openning, " +googleLink);
				Application.OpenURL (googleLink);	
			}
		}
	}

	#region logs

	static void log (string info)
	{
		MasterDebug.log ("TryGameItem: "+info);
	}

	#endregion
}
