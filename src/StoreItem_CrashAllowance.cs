/*
 * A classic store item whose setup and purchase hooks are all empty.
 */
using UnityEngine;

public class StoreItem_CrashAllowance : StoreItem_Classic 
{
	public override void setUpInitials ()
	{
		refresh ();
	}

	public override void buySuccessful ()
	{
	}

	public override void refresh ()
	{
	}
}
