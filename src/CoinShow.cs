/*
 * Shows the coin total in a child Text. While the shared coin status is not Stay, it steps the
 * shown value about twelve times a second, playing the coin sound on each step.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinShow : MonoBehaviour {
	/// <summary>
	/// テキストを取得します。
	/// </summary>
	private Text Text;
	/// <summary>
	/// 待ち時間カウント。
	/// </summary>
	private float WaitCount;
	/// <summary>
	/// サウンドコントローラ。
	/// </summary>
	private SoundController SoundController;
	/// <summary>
	/// 開始時。
	/// </summary>
	private void Start () {
		SoundController = GameObject.Find ("SoundController").GetComponent<SoundController> ();
		// テキストを取得します。
		Text = transform.FindChild("Text").gameObject.GetComponent<Text>();
		Text.text = string.Format ("{0}", Params.CoinCount);
		WaitCount = 0.0f;
	}
	/// <summary>
	/// オーバーライドフレーム毎の更新。
	/// </summary>
	private void Update () {
		// Multiplying by 6 makes the 0.5 threshold pass after about 0.083 seconds.
		WaitCount += Time.deltaTime * 6.0f;
		if (WaitCount > 0.5f) {
			WaitCount = 0.0f;
			if(Params.CoinStatus != Params.CoinStatusType.Stay){
				SoundController.SeCoinPlay();
				Text.text = string.Format ("{0}", Params.CalkCoinCount ());
			}
		}
	}
}
