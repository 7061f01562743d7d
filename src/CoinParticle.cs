using UnityEngine;

public class CoinParticle : MonoBehaviour {
	/// <summary>
	/// 消えるまでの時間を取得します。
	/// </summary>
	public float DestroyTime;
	// Use this for initialization
	void Start () {
		// The delay counts from Start, not from creation or enabling.
		Destroy (gameObject, DestroyTime);
	}
}
