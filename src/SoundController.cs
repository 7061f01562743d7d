/*
 * Plays the game's music and sound effects through one AudioSource. A background track swaps the
 * source's clip and loops. It is skipped when music is off or that track is already on, and
 * BgmPlay records which track is current. Effects play as one-shots over whatever is playing and
 * are skipped when effects are off.
 */
using UnityEngine;
using System.Collections;

public class SoundController : MonoBehaviour {
	public enum BgmPlayType{
		Non,
		Main,
		NewCat,
		Shop,
	};

	public AudioClip BgmMain;
	public AudioClip BgmNewCat;
	public AudioClip BgmShop;
	public AudioClip SeClick;
	public AudioClip SeYes;
	public AudioClip SeNo;
	public AudioClip SeClose;
	public AudioClip SeWarning;
	public AudioClip SeCoin;
	public AudioClip SeCoinGet;
	public AudioClip SeCamera;
	public AudioClip SeCount;
	public AudioClip SeFlash;
	public BgmPlayType BgmPlay;

	/// <summary>
	/// Static, so each instance's Awake replaces it, and every instance plays through the source
	/// found last.
	/// </summary>
	private static AudioSource AudioSource;
	// Use this for initialization
	private void Awake () {
		AudioSource = GetComponent<AudioSource> ();
	}
	public void BgmMainPlay(){
		if (Params.SettingBgm == false) {
			return;
		}
		// Returning when the same track is current keeps repeated calls from restarting it; when
		// music is off, BgmPlay stays unchanged.
		if (BgmPlay == BgmPlayType.Main) {
			return;
		}
		BgmPlay = BgmPlayType.Main;
		AudioSource.clip = BgmMain;
		AudioSource.loop = true;
		AudioSource.Play ();
		
	}
	public void BgmNewCatPlay(){
		if (Params.SettingBgm == false) {
			return;
		}
		if (BgmPlay == BgmPlayType.NewCat) {
			return;
		}
		BgmPlay = BgmPlayType.NewCat;
		AudioSource.clip = BgmNewCat;
		AudioSource.loop = true;
		AudioSource.Play ();
		
	}
	public void BgmShopPlay(){
		if (Params.SettingBgm == false) {
			return;
		}
		if (BgmPlay == BgmPlayType.Shop) {
			return;
		}
		BgmPlay = BgmPlayType.Shop;
		AudioSource.clip = BgmShop;
		AudioSource.loop = true;
		AudioSource.Play ();
	}
	public void BgmStop(){
		// Resetting BgmPlay to Non means a later call for the track that was playing starts it
		// again.
		if (BgmPlay == BgmPlayType.Non) {
			return;
		}
		BgmPlay = BgmPlayType.Non;
		AudioSource.Stop ();
	}
	public void SeClickPlay(){
		if (Params.SettingSe == false) {
			return;
		}
		AudioSource.PlayOneShot (SeClick);
	}
	public void SeYesPlay(){
		if (Params.SettingSe == false) {
			return;
		}
		AudioSource.PlayOneShot (SeYes);
	}
	public void SeNoPlay(){
		if (Params.SettingSe == false) {
			return;
		}
		AudioSource.PlayOneShot (SeNo);
	}
	public void SeClosePlay(){
		if (Params.SettingSe == false) {
			return;
		}
		AudioSource.PlayOneShot (SeClose);
		// Starts fading the shared source's volume, which also governs the music and all later
		// one-shots.
		StartCoroutine ("IEnumeratorFadeOut");
	}
	public void SeWarningPlay(){
		if (Params.SettingSe == false) {
			return;
		}
		AudioSource.PlayOneShot (SeWarning);
	}
	public void SeCoinPlay(){
		if (Params.SettingSe == false) {
			return;
		}
		AudioSource.PlayOneShot (SeCoin);
	}
	public void SeCoinGetPlay(){
		if (Params.SettingSe == false) {
			return;
		}
		AudioSource.PlayOneShot (SeCoinGet);
	}
	public void SeCameraPlay(){
		if (Params.SettingSe == false) {
			return;
		}
		AudioSource.PlayOneShot (SeCamera);
	}
	public void SeCountPlay(){
		if (Params.SettingSe == false) {
			return;
		}
		AudioSource.PlayOneShot (SeCount);
	}
	public void SeFlashPlay(){
		if (Params.SettingSe == false) {
			return;
		}
		AudioSource.PlayOneShot (SeFlash);
	}
	public void SeNewCatPlay(){
		if (Params.SettingSe == false) {
			return;
		}
		// Plays the new-cat music clip once over the current track, without changing BgmPlay or
		// the looping clip.
		AudioSource.PlayOneShot (BgmNewCat);
	}
	private IEnumerator IEnumeratorFadeOut(){
		// Volume drops by 0.1 every 0.07 seconds, from 0.9 down to 0.0 in about 0.63 seconds.
		AudioSource.volume = 0.9f;
		yield return new WaitForSeconds (0.07f);
		AudioSource.volume = 0.8f;
		yield return new WaitForSeconds (0.07f);
		AudioSource.volume = 0.7f;
		yield return new WaitForSeconds (0.07f);
		AudioSource.volume = 0.6f;
		yield return new WaitForSeconds (0.07f);
		AudioSource.volume = 0.5f;
		yield return new WaitForSeconds (0.07f);
		AudioSource.volume = 0.4f;
		yield return new WaitForSeconds (0.07f);
		AudioSource.volume = 0.3f;
		yield return new WaitForSeconds (0.07f);
		AudioSource.volume = 0.2f;
		yield return new WaitForSeconds (0.07f);
		AudioSource.volume = 0.1f;
		yield return new WaitForSeconds (0.07f);
		AudioSource.volume = 0.0f;
	}
}
