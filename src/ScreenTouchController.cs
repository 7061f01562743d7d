using UnityEngine;

/// <summary>
/// 画面のタッチ情報を取得する機能を提供します。
/// </summary>
public class ScreenTouchController : MonoBehaviour {
	/// <summary>
	/// Unityのタッチ情報の種類を定義し直しました。 
	/// </summary>
	public enum TouchInfo{
		/// <summary>
		/// None is 99 so it never clashes with Unity's TouchPhase values 0 to 4, which the cast
		/// below relies on.
		/// </summary>
		None = 99,
		Began = 0,			//!< 画面にタッチした瞬間
		Moved = 1,			//!< タッチしながらドラッグしている状態
		Stationary = 2,		//!< タッチしていてドラッグしているが、端末のディスプレイ上の同じ位置に留まっている状態
		Ended = 3,			//!< タッチ終了（画面から指を離した状態）
		Canceled = 4,		//!< タッチをキャンセルされた状態
	}
	/// <summary>
	/// タッチ情報
	/// </summary>
	private static Vector3 TouchPosition = Vector3.zero;
	/// <summary>
	/// 画面のタッチ情報を取得します。
	/// 主に単数タッチに対応しています。
	///
	/// タッチ情報は、端末側で常に更新されています。
	/// マルチタッチに対応する場合は、Input.GetTouch(0).phase の部分を Input.GetTouch(最大タッチ数-1).phase にして
	/// マルチタッチに対応してください。
	/// </summary>
	/// <returns>画面のタッチ情報。タッチしていない場合。None(99)</returns>
	public static TouchInfo GetTouch(){
		if( Input.touchCount >0 ){
			// Only the first finger is read; other touches are ignored.
			return (TouchInfo)Input.GetTouch(0).phase;
		}
		return TouchInfo.None;
	}
	/// <summary>
	/// 画面のタッチ位置を取得します。
	/// タッチ位置は、端末側で常に更新されています。
	/// </summary>
	/// <returns>画面のタッチ位置。タッチしていない場合。(0,0)</returns>
	public static Vector3 GetTouchPosition(){
		if( Input.touchCount >0 ){
			// Writes into one shared static vector and leaves z untouched, so a z set by a caller
			// stays.
			TouchPosition.x = Input.GetTouch(0).position.x;
			TouchPosition.y = Input.GetTouch(0).position.y;
			return TouchPosition;
		}
		return Vector3.zero;
	}
	/// <summary>
	/// 画面のタッチ位置を3Dワールド上の座標に変換します。
	/// カメラ経由の座標変換です。
	/// 画面に表示されているカメラを参照してください。
	/// </summary>
	/// <returns>タッチ位置3Dワールド表示位置。</returns>
	/// <param name="camera">参照したカメラ。.</param>
	public static Vector3 GetTouchWorldPosition(Camera camera){
		// With z 0 the point lies on a perspective camera's own position, so callers need an
		// orthographic camera or must supply depth.
		return camera.ScreenToWorldPoint (GetTouchPosition());
	}
}
