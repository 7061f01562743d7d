using UnityEngine;
using UnityEngine.UI;
 
public class FadeInOut : MonoBehaviour { 
	/// <summary>
	/// デリゲート void
	/// </summary>
	public delegate void onComplete();
	/// <summary>
	/// イメージコンポーネント。
	/// </summary>
	private Image Image;
	/// <summary>
	/// フェイド中か。
	/// </summary>
	private bool isFade;
	/// <summary>
	/// フェイドイン関数onComplete。
	/// </summary>
	private onComplete FadeInCallback;
	/// <summary>
	/// フェイドアウト関数onComplete。
	/// </summary>
	private onComplete FadeOutCallback;
	/// <summary>
	/// 起動時。
	/// </summary>
	private void Awake () {
		isFade = false;
		// イメージコンポーネントを取得します。
		Image = GetComponent<Image>();
		// フェードイン、フェードアウト中以外はオブジェクトを非アクティブに替えておきます。
		Image.enabled = false;
	}

	/// <summary>
	///フェードインを開始します。
	/// </summary>
	/// <param name="Callback">コールバック</param>
	public void FadeInStart (onComplete Callback) { 
		//フェード中ならメソッドを抜けます。
		if(isFade == true){
			return;
		}
		// フェード中にします。
		isFade = true;
		// オブジェクトをアクティブにします。
		Image.enabled = true;
		//イメージパネルの色を不透明にします。
		Image.color = new Color (Image.color.r, Image.color.g, Image.color.b, 1.0f);
		// iTweenでフェードインさせます(1フレーム毎にiTweenメソッドのSetAlpha関数が呼ばれます)。
		iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 0.5f, "onupdate", "SetAlpha", "oncomplete", "iTweenCallbackFadeIn", "oncompletetarget", gameObject));
		//フェードイン終了時に呼ばれるコールバック関数を覚えておきます(記憶させておきます)。		
		FadeInCallback = Callback;
	}
	/// <summary>
	///フェードアウトを開始します。
	/// </summary>
	/// <param name="Callback">コールバック</param>
	public void FadeOutStart(onComplete Callback){
		//フェード中ならメソッドを抜けます。
		if(isFade == true){
			return;
		}
		// フェード中にします。
		isFade = true;
		// オブジェクトをアクティブにします。
		Image.enabled = true;
		//イメージパネルの色を全透明にします。
		Image.color = new Color (Image.color.r, Image.color.g, Image.color.b, 0.0f);
		// iTweenでフェードアウトさせます(1フレーム毎にiTweenメソッドのSetAlpha関数が呼ばれます)。
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 0.5f, "onupdate", "SetAlpha", "oncomplete", "iTweenCallbackFadeOut", "oncompletetarget", gameObject));
		//フェードアウト終了時に呼ばれるコールバック関数を覚えておきます(記憶させておきます)。		
		FadeOutCallback = Callback;
	}
	/// <summary>
	/// iTweenメソッド(透明度を変更する)
	/// </summary>
	/// <param name="value">Value.</param>
	private void SetAlpha(float value){
		Image.color = new Color (Image.color.r, Image.color.g, Image.color.b, value);
	}
	/// <summary>
	/// イベントiTweenCallbackフェードイン完了時。
	/// </summary>
	private void iTweenCallbackFadeIn(){
		isFade = false;
		// Only a finished fade in hides the image, so taps reach the UI below again.
		Image.enabled = false;
		// The callback runs after isFade is cleared, so it may start another fade at once; a null
		// callback throws here.
		FadeInCallback ();
	}
	/// <summary>
	/// イベントiTweenCallbackフェードアウト完了時。
	/// </summary>
	private void iTweenCallbackFadeOut(){
		isFade = false;
		FadeOutCallback();
	}
}
