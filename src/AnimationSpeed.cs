using UnityEngine;

public class AnimationSpeed : MonoBehaviour {
	/// <summary>
	/// ソースのアニメーションを取得します。
	/// </summary>
	private Animation anim;
	/// <summary>
	/// アニメーションの名称を指定します。
	/// </summary>
	public string AnamationName;
	/// <summary>
	/// アニメーションのスピードを指定します。
	/// </summary>
	public float AnamationSpeed;

	/// <summary>
	/// スクリプトの起動。
	/// </summary>
	private void Awake(){
		anim = GetComponent<Animation>();
		// Only the named clip's speed changes; the name must match a clip on this Animation or the
		// indexer returns null and this line throws.
		anim[AnamationName].speed = AnamationSpeed;
	}
}
