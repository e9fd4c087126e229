/*
 * Names the external link targets, with NONE meaning no link.
 */
using UnityEngine;

public class Social {

	public enum Url{
		NONE,
		RATE,
		WEB_SITE,
		PRIVACY_POLICY,
		TRY_NEW_GAME,
		FACEBOOK_PAGE,
		GOOGLE_PLUS_PAGE,
		TWITTER
	}

}
