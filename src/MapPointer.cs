/*
 * A pulsing map marker. start activates its container, runs the subclass setUp and loops a scale
 * tween; stop ends the tween and restores the scale captured in Awake. Subclasses supply isActive
 * and the real object's Transform.
 */
using UnityEngine;

public class MapPointer : MonoBehaviour
{
	private Vector3 originalScale;

	public GameObject mainContainer;
	public UISprite uiSprite;
	public UILabel uiLabel;
	
	void Awake()
	{
		// Captured before any tween runs, so it is the rest scale that animateBegin and animateEnd
		// restore.
		originalScale = mainContainer.transform.localScale;
	}

	public virtual void setUp()
	{
		
	}

	public virtual bool isActive()
	{
		return false;
	}

	public virtual Transform getRealObjectPosition()
	{
		return null;
	}

	public void animate(bool animate)
	{
		if(animate)
		{
			animateBegin ();
		}
		else
		{
			animateEnd ();
		}
	}

	protected virtual void animateBegin()
	{
		// Resetting first keeps a restarted pulse from growing off an already scaled size.
		mainContainer.transform.localScale = originalScale;
		// Scales by 1.2 over one second in a loop, ignoring the time scale, so it keeps pulsing
		// while the game is paused at a time scale of 0.
		iTween.ScaleBy (mainContainer, iTween.Hash("z", 1.2f, "x", 1.2f, "y", 1.2f, "time", 1f, "looptype", iTween.LoopType.loop, "ignoretimescale", true));
	}

	protected virtual void animateEnd()
	{
		iTween.Stop(mainContainer);
		mainContainer.transform.localScale = originalScale;
	}

	public void start()
	{
		mainContainer.SetActive (true);
		// setUp runs after activation and before the pulse starts.
		setUp ();
		animate (true);
	}

	public void stop()
	{
		animate (false);
		mainContainer.SetActive (false);
	}
}
