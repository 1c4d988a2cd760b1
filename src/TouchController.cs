/*
 * Moves and turns the attached CharacterController from one touch or a held left mouse button,
 * using the offset from where the press began. Vertical drag drives forward motion and horizontal
 * drag drives yaw. A still hold switches to lifting while creeping forward, and a new press starts
 * over.
 */
using UnityEngine;


public class TouchController:MonoBehaviour
{
	bool StartTouch = false;//開始座標が確定しているか
	bool Scaling = false;//拡縮、垂直移動モードか
	Vector2 StartPos;//タッチ開始座標
	Vector2 NowPos;//タッチ中の座標
	float PressingTime = 0f;//プレスしている時間
	CharacterController con;

	// Use this for initialization
	void Start()
	{
		Application.targetFrameRate = 30;
		con = GetComponent<CharacterController>();
	}
	void Update()
	{
		if (Input.touchCount > 0 || Input.GetMouseButton(0))
		{
			Debug.Log("Pressing");
			if (StartTouch)
			{
				Vector2 dif;
				if(Input.touchCount > 0)
				{
					NowPos = Input.touches[0].position;
					dif = NowPos - StartPos;
				}else
				{
					NowPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
					dif = NowPos - StartPos;
				
				}
				if (Scaling)
				{//Scalingが確定している時
					con.Move( transform.up * dif.y * Time.deltaTime * 0.01f);
					con.Move( transform.forward * 100f * Time.deltaTime * 0.005f);
				}
				else
				{
					con.Move( transform.forward * dif.y * Time.deltaTime * 0.01f);
				}
				con.transform.Rotate(new Vector3(0, dif.x * Time.deltaTime * 0.1f, 0));
				//指を止めている時間
				PressingTime += Time.deltaTime;
				// Switches mode after more than 0.5 s with the summed drag under 10 pixels. For
				// example, offset (3,4) sums to 7 and qualifies. The mode stays on until the next
				// press resets it.
				if (PressingTime > 0.5f && Mathf.Abs(dif.x) + Mathf.Abs(dif.y) < 10f && !Scaling)
				{
					Scaling = true;
					Debug.Log("Start Scaling");
				}
			}else
			{//最初の呼び出し時
				StartTouch = true;
				Scaling = false;
				if(Input.touchCount > 0)
				{
					Touch touch = Input.touches[0];
					StartPos = touch.position;
				}else
				{
					StartPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				}

				PressingTime = 0f;
			}
		}else
		{//タッチ終了、キャンセル
			StartTouch = false;
		}
	}

	void OnGUI()
	{
		if (Scaling)
		{
			GUILayout.Label("Floating");
		}
	}
}
