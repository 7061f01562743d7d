/*
 * Plays a timed showcase of four rooms, then loads the DemoTitle scene. Start looks up the scene
 * objects and leaves only the first room active. The room coroutine switches rooms, retargets the
 * camera and moves the light, while Update orbits the camera around the current target item
 * whenever the rotation flag is set. The run lasts about 27 seconds: three 6-second orbits, a
 * fixed shot, 3 seconds before the logo and 6 more.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class DemoRoomScript : MonoBehaviour {
	private GameObject GameObjectCamera;
	private Camera camera;
	private GameObject GameObjectCameraTarget;
	private GameObject GameObjectLight;
	private GameObject GameObjecCanvasLogo;
	private GameObject GameObjecRoom0;
	private GameObject GameObjecRoom1;
	private GameObject GameObjecRoom2;
	private GameObject GameObjecRoom3;
	private GameObject[] GameObjectCameraTargetObject = new GameObject[4];
	
	private float CameraYRotation;
	private int CameraTargetNo;
	private bool isCameraRotacion;
	
	// Use this for initialization
	void Start () {
		GameObjectCamera = GameObject.Find ("Main Camera");
		camera = GameObjectCamera.GetComponent<Camera> ();
		GameObjectCameraTarget = GameObject.Find ("CameraTarget");
		GameObjectLight = GameObject.Find ("Directional light");
		GameObjecCanvasLogo = GameObject.Find("CanvasLogo");
		GameObjecRoom0 = GameObject.Find ("room_00");
		GameObjecRoom1 = GameObject.Find ("room_01");
		GameObjecRoom2 = GameObject.Find ("room_02");
		GameObjecRoom3 = GameObject.Find ("room_03");
		GameObjectCameraTargetObject[0] = GameObject.Find ("room_cat_item_lv042");
		GameObjectCameraTargetObject[1] = GameObject.Find ("room_cat_item_lv082");
		GameObjectCameraTargetObject[2] = GameObject.Find ("room_cat_item_lv063");
		GameObjectCameraTargetObject[3] = GameObject.Find ("room_cat_item_lv052");
		// Every lookup comes before these calls because GameObject.Find returns only active
		// objects; the stored references keep the hidden rooms and logo reachable.
		GameObjecRoom0.SetActive (true);
		GameObjecRoom1.SetActive (false);
		GameObjecRoom2.SetActive (false);
		GameObjecRoom3.SetActive (false);
		GameObjecCanvasLogo.SetActive (false);

		StartCoroutine ("room");
	}

	// Update is called once per frame
	void Update () {
		if (isCameraRotacion == true) {
			CameraRotation ();
		}
	}
	private IEnumerator room(){
		isCameraRotacion = true;
		CameraTargetNo = 0;
		CameraYRotation = 225.0f;
		camera.fieldOfView = 20;
		Vector3 pos = GameObjectLight.transform.localPosition;
		// The light's X follows each room, 0, 21, 42 and then 63, the same X at which the fixed
		// camera is placed for the last room.
		pos.x = 0;
		GameObjectLight.transform.localPosition = pos;
		yield return new WaitForSeconds (6.0f);
		GameObjecRoom0.SetActive (false);
		GameObjecRoom1.SetActive (true);
		CameraTargetNo = 1;
		CameraYRotation = 225.0f;
		camera.fieldOfView = 20;
		// Called at once so the camera is placed at the new room before this frame renders.
		CameraRotation ();
		pos = GameObjectLight.transform.localPosition;
		pos.x = 21;
		GameObjectLight.transform.localPosition = pos;
		yield return new WaitForSeconds (6.0f);
		GameObjecRoom1.SetActive (false);
		GameObjecRoom2.SetActive (true);
		CameraTargetNo = 2;
		CameraYRotation = 225.0f;
		camera.fieldOfView = 20;
		CameraRotation ();
		pos = GameObjectLight.transform.localPosition;
		pos.x = 42;
		GameObjectLight.transform.localPosition = pos;
		yield return new WaitForSeconds (6.0f);
		// The orbit flag is cleared before the fixed placement below, otherwise Update would
		// overwrite it every frame.
		isCameraRotacion = false;
		GameObjecRoom2.SetActive (false);
		GameObjecRoom3.SetActive (true);
		CameraTargetNo = 3;
		CameraYRotation = 225.0f;
		camera.fieldOfView = 40;
		GameObjectCamera.transform.localPosition = new Vector3 (63, 8.6f, -18.69f);
		GameObjectCamera.transform.localEulerAngles = new Vector3 (18, 0, 0);
		pos = GameObjectLight.transform.localPosition;
		pos.x = 63;
		GameObjectLight.transform.localPosition = pos;
		yield return new WaitForSeconds (3.0f);
		GameObjecCanvasLogo.SetActive (true);
		yield return new WaitForSeconds (6.0f);
		SceneManager.LoadScene ("DemoTitle");
	}
	
	private void CameraRotation(){
		// ターゲットの位置を更新する
		Vector3 pos = GameObjectCameraTargetObject[CameraTargetNo].transform.position;
		GameObjectCameraTarget.transform.position = pos;
		
		// ターゲットの回転を更新する(左右回転)
		CameraYRotation -= Time.deltaTime * 20;
		GameObjectCameraTarget.transform.localEulerAngles = new Vector3 (0, CameraYRotation, 0);
		
		// ターゲットの座標を画面をよりに移動する
		GameObjectCameraTarget.transform.position = GameObjectCameraTarget.transform.position + GameObjectCameraTarget.transform.forward * 20 +  GameObjectCameraTarget.transform.up * 4;
		GameObjectCameraTarget.transform.LookAt (GameObjectCameraTargetObject[CameraTargetNo].transform);
		
		//カメラをターゲットの視界にあわせる。
		GameObjectCamera.transform.position = GameObjectCameraTarget.transform.position + GameObjectCameraTarget.transform.up * 2;
		GameObjectCamera.transform.rotation = GameObjectCameraTarget.transform.rotation;
	}
}
