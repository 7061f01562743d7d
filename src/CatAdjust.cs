/*
 * Poses a cat model once when it wakes. It picks one of four idle clips, either at random or from
 * the shared library settings. It bends, and for one type also narrows, the ear bones to suit the
 * chosen ear type, then shifts and turns the whole object. The three private arrays are parallel,
 * so one index picks a clip name, a Z offset and a Y angle together.
 */
using UnityEngine;

public class CatAdjust : MonoBehaviour {
	/// <summary>
	/// ソースのアニメーションを取得します。
	/// </summary>
	private Animation anim;
	/// <summary>
	/// アニメーションの種類を取得します。
	/// </summary>
	public EarType earType;
	/// <summary>
	/// アニメーションの番号を取得します。
	/// </summary>
	public int AnamationNo;
	/// <summary>
	/// アニメーションの名称を指定します。
	/// </summary>
	private string[] AnamationName = new string[]{ 
		"cat_df00b" ,
		"cat_df01b" ,
		"cat_df03b" ,
		"cat_df04b"
	};
	/// <summary>
	/// 調整値Z座標
	/// </summary>
	private float[] ZposAdjust = new float[]{ 
		0.0f,
		0.0f,
		0.3f,
		-0.15f
	};
	/// <summary>
	/// 調整値Y回転
	/// </summary>
	private float[] YrotAdjust = new float[]{ 
		180.0f,
		220.0f,
		211.5f,
		180.0f
	};
	public enum EarType
	{
		L,
		M,
		S
	};
	
	/// <summary>
	/// スクリプトの起動。
	/// </summary>
	private void Awake(){
		anim = GetComponent<Animation>();
		// Only the first clip's speed is halved, whichever clip is picked below.
		anim[AnamationName[0]].speed = 0.5f;
		if (Params.LibraryCatAnimation == false) {
			// The int overload of Random.Range excludes the upper bound, so this yields 0 to 3,
			// one value per array entry.
			AnamationNo = Random.Range (0, 4);
		} else {
			// This value indexes all three four-entry arrays, so it must lie between 0 and 3.
			AnamationNo = Params.LibraryCatAnimationNo;
		}
		anim.Play (AnamationName [AnamationNo]);
		// Type L keeps the modelled ear pose; M turns the first ear joint on each side; S also
		// turns the deeper joints and narrows the second joints to 0.6 on X. Every path must exist
		// under this object.
		if (earType == EarType.M) {
			transform.FindChild("cat_normal/body0/body1/body2/neck0/neck1/ear_l0/ear_l1").gameObject.transform.localEulerAngles = new Vector3(18.7928f,87.99406f, 47.4077f);
			transform.FindChild("cat_normal/body0/body1/body2/neck0/neck1/ear_r0/ear_r1").gameObject.transform.localEulerAngles = new Vector3(334.5099f,76.50328f, 352.1539f);
		} else if (earType == EarType.S) {
			transform.FindChild("cat_normal/body0/body1/body2/neck0/neck1/ear_l0/ear_l1").gameObject.transform.localEulerAngles = new Vector3(346.8828f,115.7033f, 48.86293f);
			transform.FindChild("cat_normal/body0/body1/body2/neck0/neck1/ear_r0/ear_r1").gameObject.transform.localEulerAngles = new Vector3(346.2691f,119.5322f, 337.0018f);
			transform.FindChild("cat_normal/body0/body1/body2/neck0/neck1/ear_l0/ear_l1/ear_l2").gameObject.transform.localEulerAngles = new Vector3(1.489457f,12.15474f, 355.3435f);
			transform.FindChild("cat_normal/body0/body1/body2/neck0/neck1/ear_l0/ear_l1/ear_l2").gameObject.transform.localScale = new Vector3(0.6f,1.0f,1.0f);
			transform.FindChild("cat_normal/body0/body1/body2/neck0/neck1/ear_r0/ear_r1/ear_r2").gameObject.transform.localEulerAngles = new Vector3(355.5854f,10.51154f, 5.183013f);
			transform.FindChild("cat_normal/body0/body1/body2/neck0/neck1/ear_r0/ear_r1/ear_r2").gameObject.transform.localScale = new Vector3(0.6f,1.0f,1.0f);
			transform.FindChild("cat_normal/body0/body1/body2/neck0/neck1/ear_l0/ear_l1/ear_l2/ear_l3").gameObject.transform.localEulerAngles = new Vector3(0.6534787f,16.10428f, 358.795f);
			transform.FindChild("cat_normal/body0/body1/body2/neck0/neck1/ear_r0/ear_r1/ear_r2/ear_r3").gameObject.transform.localEulerAngles = new Vector3(358.9775f,15.6413f, 1.389325f);
	
		}
		// Example: clip index 2 places the object at Z 0.3 and turns it to 211.5 degrees about Y;
		// index 3 gives Z -0.15 and 180 degrees.
		gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, ZposAdjust [AnamationNo]);
		gameObject.transform.localEulerAngles = new Vector3(0.0f, YrotAdjust[AnamationNo], 0.0f);
	}
}
