/*
 * Main menu: Start sets the ad publisher key, caches ads and shows one. Escape waits 2 seconds,
 * shows an ad and quits. ChooseMenu opens the selectplayer scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class mainmenu : MonoBehaviour
{
    public virtual void Start ()
    {
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds ();
		AdBuddizBinding.ShowAd();
    }

    public virtual void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			StartCoroutine(exit());
        }
    }

    public virtual void ChooseMenu ()
    {
        Application.LoadLevel("selectplayer");
    }
	
	public virtual IEnumerator exit ()
	{
		yield return new WaitForSeconds(2);
		AdBuddizBinding.ShowAd();
		Application.Quit();
	}
}
