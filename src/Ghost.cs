/*
 * Runs one ghost in the scene. Start reads its HP, binds to the "Player" object's
 * CharacterController, zeroes the alpha of every child model, plays a start voice, applies the
 * Main.ofudaId effect and starts id-specific coroutines that open doors, turn the player's view,
 * drop models or pull the player. While userData.data.sakuraLife is positive, Update picks the
 * visible model, fades it in, reports contact hits through Main.sakuraDamageId, moves the ghost by
 * the GhostActionData flags and destroys it once life is zero or less. The public tapAction and
 * inCamAction set tapFlg and inComeFlg, which Update's movement branches read. Models are child
 * prefabs added by actObjLoad, and changeActObject switches on the child with the requested name
 * and switches off the others.
 */
using System.Collections;
using UnityEngine;

public class Ghost : MonoBehaviour
{
	private void Start()
	{
		// life starts from ghostData.HP, so the field's initial 5 matters only until Start runs;
		// Update compares life to HP again to turn damageFlg back on.
		this.life = this.ghostData.HP;
		this.userData = UserData.instance;
		this.frameCounter = 0;
		// The scene needs an object named "Player" with a CharacterController, because con is read
		// by every distance and facing check in this class.
		this.characterObj = GameObject.Find("Player");
		this.con = this.characterObj.GetComponent<CharacterController>();
		// Only direct children are visited; each child's own renderer children get alpha 0 through
		// setAlpha, so the ghost starts invisible and Update fades it in.
		foreach (Transform transform in base.transform)
		{
			if (transform.name == this.ghostData.prefabId1)
			{
				this.currentGhostObj = transform.gameObject;
			}
			this.setAlpha(transform, 0f);
		}
		// audio must be assigned before startPlayVoice and the coroutines below, which all play
		// through it.
		this.audio = base.GetComponent<AudioSource>();
		this.startPlayVoice();
		// Runs after the children are zeroed, because it may overwrite currentAlpha and
		// targetAlpha and reapply alpha, which decides whether Update fades at all.
		this.ofudaEffect();

		Debug.Log("*********PlayerCam*****************************");
		// No id appears in more than one of the following blocks, so at most one individual action
		// starts here, and only for a ghost that is not new and has surpriseFlg set.
		if (!this.newGhost && this.surpriseFlg)
		{
			if ((this.ghostId == 2 || this.ghostId == 26 || this.ghostId == 32) && this.posNo >= 1 && this.posNo <= 7)
			{
				base.StartCoroutine(this.individualAction2());
			}
			if (this.ghostId == 5 || this.ghostId == 10 || this.ghostId == 18 || this.ghostId == 28)
			{
				base.StartCoroutine(this.individualAction1());
			}
			if (this.ghostId == 6 || this.ghostId == 7 || this.ghostId == 15 || this.ghostId == 27 || this.ghostId == 34)
			{
				base.StartCoroutine(this.individualAction3());
			}
			if (this.ghostId == 12)
			{
				base.StartCoroutine(this.individualAction5());
			}
			if (this.ghostId == 13 || this.ghostId == 19 || this.ghostId == 25 || this.ghostId == 31 || this.ghostId == 33)
			{
				base.StartCoroutine(this.individualAction4());
			}
			if (this.ghostId == 14 || (this.ghostId == 20 && this.posNo >= 1 && this.posNo <= 7))
			{
				base.StartCoroutine(this.individualAction6());
			}
			if (this.ghostId == 16 || this.ghostId == 22 || this.ghostId == 35)
			{
				base.StartCoroutine(this.individualAction7());
			}
			if (this.ghostId == 21)
			{
				base.StartCoroutine(this.individualAction8());
			}
			if (this.ghostId == 29)
			{
				base.StartCoroutine(this.individualAction9());
			}
		}
		// This block ignores surpriseFlg, so it can run beside one above: ghost 2 with surpriseFlg
		// and posNo 3 runs individualAction2, which opens closet_door_3, and individualAction2_x,
		// which waits for that door to pass 80 degrees.
		if ((this.ghostId == 2 || this.ghostId == 3 || this.ghostId == 7 || this.ghostId == 5 || this.ghostId == 12 || this.ghostId == 14 || this.ghostId == 15 || this.ghostId == 18 || this.ghostId == 20 || this.ghostId == 25 || this.ghostId == 26 || this.ghostId == 28 || this.ghostId == 31 || this.ghostId == 33) && this.posNo >= 1 && this.posNo <= 7)
		{
			base.StartCoroutine(this.individualAction2_x());
		}
	}

	/// <summary>
	/// Applies the current Main.ofudaId to this ghost. For ids 2 and 5 currentAlpha equals
	/// targetAlpha afterwards, so Update's fade-in test currentAlpha &lt; targetAlpha fails and the
	/// alpha stays fixed.
	/// </summary>
	public void ofudaEffect()
	{
		if (Main.ofudaId == 2)
		{
			this.targetAlpha = (this.currentAlpha = 1f);
			foreach (Transform transform in base.transform)
			{
				this.setAlpha(transform, 0f);
				this.setAlpha(transform, this.targetAlpha);
			}
			// Returning here means ofudaId 2 never reaches the scaling branch.
			return;
		}
		if (Main.ofudaId == 5)
		{
			this.targetAlpha = (this.currentAlpha = 0.2f);
			foreach (Transform transform in base.transform)
			{
				this.setAlpha(transform, 0f);
				this.setAlpha(transform, this.targetAlpha);
			}
		}
		if (Main.ofudaId == 6)
		{
			// The ghost ids in this list keep their scale; every other id is scaled up three times
			// on all axes.
			if (this.ghostId == 5 || this.ghostId == 6 || this.ghostId == 14 || this.ghostId == 21 || this.ghostId == 22 || this.ghostId == 23 || this.ghostId == 26 || this.ghostId == 29 || this.ghostId == 30 || this.ghostId == 32 || this.ghostId == 34)
			{
				return;
			}
			base.transform.localScale = new Vector3(3f, 3f, 3f);
		}
	}

	/// <summary>
	/// Sets the alpha of the renderers on the direct children of model only, one level deep. Children
	/// without a renderer, and materials without a _Color property, are left alone.
	/// </summary>
	private void setAlpha(Transform model, float alpha)
	{
		// Renderer-bearing children are gathered first and recolored in a second pass.
		System.Collections.Generic.List<GameObject> list = new System.Collections.Generic.List<GameObject>();
		foreach (Transform transform in model.transform)
		{
			GameObject gameObject = transform.gameObject;
			if (gameObject.renderer != null)
			{
				list.Add(gameObject);
			}
		}

        foreach (var gameObject in list)
        {
            if (gameObject.renderer.material.HasProperty("_Color"))
            {
                // Multiplying by (1,1,1,0) keeps the RGB and zeroes alpha, then the addition sets
                // alpha to exactly the argument: (0.5,0.2,0.1,0.9) with alpha 0.3 becomes
                // (0.5,0.2,0.1,0.3). Renderer.material returns the renderer's own material
                // instance, so renderers sharing the material are untouched.
                gameObject.renderer.material.color *= new Color(1f, 1f, 1f, 0f);
                gameObject.renderer.material.color += new Color(0f, 0f, 0f, alpha);
            }
        }
	}

	/// <summary>
	/// Loads one child model for each action flag set to 1. If both moveFlg and vibrationFlg are
	/// set, vibrationObjName becomes defaultGhostModelName because it is assigned later. actObjLoad
	/// does not look for an existing child, so running this again adds second copies with the same
	/// names.
	/// </summary>
	public void initAction()
	{
		if (this.ghostActionData.tapComeFlg == 1)
		{
			this.actObjLoad(this.ghostActionData.tapComeObjName);
		}
		if (this.ghostActionData.inCameraComeFlg == 1)
		{
			this.actObjLoad(this.ghostActionData.inCameraComeObjName);
		}
		if (this.ghostActionData.moveFlg == 1)
		{
			this.actObjLoad(this.ghostActionData.moveObjName);
			this.defaultGhostModelName = this.ghostActionData.moveObjName;
		}
		if (this.ghostActionData.vibrationFlg == 1)
		{
			this.actObjLoad(this.ghostActionData.vibrationObjName);
			this.defaultGhostModelName = this.ghostActionData.vibrationObjName;
		}
		if (this.ghostActionData.inCameraVibrationFlg == 1)
		{
			this.actObjLoad(this.ghostActionData.inCameraVibrationObjName);
		}
		if (this.ghostActionData.tapVibrationFlg == 1)
		{
			this.actObjLoad(this.ghostActionData.tapVibrationObjName);
		}
		if (this.ghostActionData.tapRunFlg == 1)
		{
			this.actObjLoad(this.ghostActionData.tapRunObjName);
		}
		// No loaded child has an empty name, so this switches every model off until something asks
		// for one by name.
		this.changeActObject(string.Empty);
	}

	/// <summary>
	/// Places the ghost just behind the player, faces it toward the player, plays a voice and after
	/// three seconds turns the Player object to face the ghost. damageFlg false keeps contact hits
	/// unreported until the ghost is damaged; transparentFlg false stops Update from switching to
	/// the default model.
	/// </summary>
	private IEnumerator individualAction1()
	{
		this.damageFlg = false;
		this.ghostActionData.moveFlg = 0;
		this.transparentFlg = false;
		Debug.Log("**********************$$$$$$$$$$$$$$****************" + this.defaultGhostModelName);
		base.transform.position = new Vector3(this.con.transform.position.x, this.con.transform.position.y, this.con.transform.position.z);
		Vector3 foward = this.con.transform.TransformDirection(Vector3.forward);
		Debug.Log("Forward:" + foward);
		float nearPoint = -0.8f;
		if (this.ghostId == 5)
		{
			this.ghostActionData.inCameraComeFlg = 1;
			nearPoint = -3.5f;
		}
		if (this.ghostId == 10)
		{
			this.ghostActionData.inCameraComeFlg = 1;
			nearPoint = -1.2f;
		}
		if (this.ghostId == 18)
		{
			this.ghostActionData.tapComeFlg = 1;
			this.changeActObject(this.ghostActionData.tapComeObjName);
			nearPoint = -1.2f;
		}
		if (this.ghostId == 28)
		{
			this.ghostActionData.tapComeFlg = 1;
			this.changeActObject("skeleton-1");
			nearPoint = -0.8f;
		}
		// Space.World moves along the player's forward, and the negative factor puts the ghost
		// behind the player: a player at (4,1,10) facing +z puts ghost 5 at (4,1,6.5).
		base.transform.Translate(foward * nearPoint, Space.World);
		base.transform.LookAt(new Vector3(this.con.transform.position.x, this.con.transform.position.y, this.con.transform.position.z));
		// Default clip for ids without their own case; the checks below replace it.
		this.audio.clip = (AudioClip)Resources.Load("Sound/dareda", typeof(AudioClip));
		if (this.ghostId == 5)
		{
			this.audio.clip = (AudioClip)Resources.Load("Sound/dareda", typeof(AudioClip));
		}
		if (this.ghostId == 10)
		{
			this.audio.clip = (AudioClip)Resources.Load("Sound/0ushiro", typeof(AudioClip));
		}
		if (this.ghostId == 18)
		{
			this.audio.clip = (AudioClip)Resources.Load("Sound/dareda", typeof(AudioClip));
		}
		if (this.ghostId == 28)
		{
			this.audio.clip = (AudioClip)Resources.Load("Sound/umeki", typeof(AudioClip));
		}
		// The clip is assigned even with sound effects off; only playback depends on SEOn.
		if (this.userData.data.SEOn)
		{
			this.audio.Play();
		}
		yield return new WaitForSeconds(3f);
		GameObject playerCamObj = GameObject.Find("Player");
		// looktarget is the ghost position read now, so the three-second turn does not follow
		// later ghost movement.
		iTween.LookTo(playerCamObj, iTween.Hash(new object[]
		{
			"time",
			3,
			"looktarget",
			base.gameObject.transform.position
		}));
		yield return null;
		yield break;
	}

	/// <summary>
	/// Opens the door chosen by posNo, then, once the player is close, switches ghost 2, 26 or 32
	/// to its "-4" model and pushes the ghost forward.
	/// </summary>
	private IEnumerator individualAction2()
	{
		if (this.userData.data.SEOn)
		{
			this.audio.clip = Main.sm.clip["3_ufuufu"];
			this.audio.Play();
		}
		// The default lookup also covers posNo outside 1 to 7, although Start starts this
		// coroutine only for 1 to 7.
		DoorController door = GameObject.Find("Refridgerator_Door").GetComponent<DoorController>();
		switch (this.posNo)
		{
		case 1:
			door = GameObject.Find("Refridgerator_Door").GetComponent<DoorController>();
			break;
		case 2:
			door = GameObject.Find("closet_door_2").GetComponent<DoorController>();
			break;
		case 3:
			door = GameObject.Find("closet_door_3").GetComponent<DoorController>();
			break;
		case 4:
			door = GameObject.Find("closet_door_1").GetComponent<DoorController>();
			break;
		case 5:
			door = GameObject.Find("closet_door_5").GetComponent<DoorController>();
			break;
		case 6:
			door = GameObject.Find("closet_door_4").GetComponent<DoorController>();
			break;
		case 7:
			door = GameObject.Find("fridge_door").GetComponent<DoorController>();
			break;
		}
		// These are the door's settings for one open-and-close cycle; DoorController's own code
		// decides how they are used.
		door.openSpeed = 120f;
		door.closeTime = 3f;
		door.loopNum = 1f;
		door.openAndClose();
		for (;;)
		{
			Vector3 foward = base.transform.TransformDirection(Vector3.forward);
			Vector3 targetDirection = this.con.transform.position - base.transform.position;
			float angle = Vector3.Angle(foward, targetDirection);
			// Vector3.Angle returns 0 to 180, so the angle test fails only when the player lies
			// exactly behind; in practice the 6-unit distance decides when the loop ends.
			if (angle < 180f && Vector3.Distance(base.transform.position, this.con.transform.position) <= 6f)
			{
				break;
			}
			yield return null;
		}
		int i = 0;
		while (i < 30)
		{
			if (this.ghostId == 2)
			{
				this.changeActObject("girl-4");
			}
			if (this.ghostId == 26)
			{
				this.changeActObject("boy-4");
			}
			if (this.ghostId == 32)
			{
				this.changeActObject("clown-4");
			}
			// Local forward 0.2 per frame, not scaled by deltaTime, so the 30 frames move the
			// ghost 6 units whatever the frame rate.
			base.transform.Translate(Vector3.forward * 0.2f);
			yield return null;
			i++;
		}
		yield break;
	}

	/// <summary>
	/// Repeats the door lookup without opening the door, waits until that door's degree reaches 80,
	/// then acts as if the ghost were tapped: tapComeFlg and tapFlg make Update's come branch chase
	/// the player.
	/// </summary>
	private IEnumerator individualAction2_x()
	{
		if (this.userData.data.SEOn)
		{
			this.audio.clip = Main.sm.clip["3_ufuufu"];
			this.audio.Play();
		}
		DoorController door = GameObject.Find("Refridgerator_Door").GetComponent<DoorController>();
		switch (this.posNo)
		{
		case 1:
			door = GameObject.Find("Refridgerator_Door").GetComponent<DoorController>();
			break;
		case 2:
			door = GameObject.Find("closet_door_2").GetComponent<DoorController>();
			break;
		case 3:
			door = GameObject.Find("closet_door_3").GetComponent<DoorController>();
			break;
		case 4:
			door = GameObject.Find("closet_door_1").GetComponent<DoorController>();
			break;
		case 5:
			door = GameObject.Find("closet_door_5").GetComponent<DoorController>();
			break;
		case 6:
			door = GameObject.Find("closet_door_4").GetComponent<DoorController>();
			break;
		case 7:
			door = GameObject.Find("fridge_door").GetComponent<DoorController>();
			break;
		}
		while (door.degree < 80f)
		{
			yield return null;
		}
		this.ghostActionData.tapComeFlg = 1;
		this.tapFlg = true;
		yield return null;
		yield break;
	}

	/// <summary>
	/// After one second, shows a full-screen texture for the ids 6, 7, 15, 27 and 34 for half a
	/// second under the "Effects" object, and ends early if that object is missing.
	/// </summary>
	private IEnumerator individualAction3()
	{
		yield return new WaitForSeconds(1f);
		if (GameObject.Find("Effects") == null)
		{
			yield break;
		}

		Debug.Log("************* surpriseTex");
		GameObject ghostTexObj = new GameObject();
		ghostTexObj.transform.parent = GameObject.Find("Effects").transform;
		ghostTexObj.transform.localPosition = Vector3.zero;
		ghostTexObj.transform.localScale = new Vector3(1f, 1f, 1f);
		ghostTexObj.name = "surpriseTex";
		// Stays empty for any id not listed below.
		string texName = string.Empty;
		if (this.ghostId == 6)
		{
			texName = "hanakoup";
		}
		if (this.ghostId == 7)
		{
			texName = "schoolgirl2_up";
			this.audio.clip = Main.sm.clip["RadioNoise0"];
			if (this.userData.data.SEOn)
			{
				this.audio.Play();
			}
		}
		if (this.ghostId == 15)
		{
			texName = "kuchisake_up";
		}
		if (this.ghostId == 27)
		{
			texName = "male_up";
		}
		if (this.ghostId == 34)
		{
			texName = "death_up";
		}
		Texture tex = (Texture)Resources.Load("Ghost/surpriseTex/" + texName);
		// The UITexture is sized 1024 by 800 on a fresh object whose local scale is 1, so its size
		// on screen follows the Effects hierarchy.
		UITexture uitexture = ghostTexObj.AddComponent<UITexture>();
		uitexture.width = 1024;
		uitexture.height = 800;
		uitexture.mainTexture = tex;
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy(ghostTexObj);
		Debug.Log("************* end of surpise tex");
		// Stops whatever this ghost's audio source is playing, including the radio clip started
		// for ghost 7.
		this.audio.Stop();
		yield return null;
		yield break;
	}

	/// <summary>
	/// Waits until the player is within 6 units, drops an id-specific model at height 4.2 above the
	/// ghost, keeps the player's controller turned toward it, then moves the ghost to it and
	/// reloads the ghost's models.
	/// </summary>
	private IEnumerator individualAction4()
	{
		// Clearing these keeps Update from wandering or chasing while the sequence runs.
		this.ghostActionData.moveFlg = 0;
		this.ghostActionData.inCameraComeFlg = 0;
		while (Vector3.Distance(base.transform.position, this.con.transform.position) > 6f)
		{
			yield return null;
		}
		GameObject scPrefab = null;
		GameObject scModel = null;
		GameObject scModelParent = null;
		if (this.ghostId == 13)
		{
			scPrefab = (GameObject)Resources.Load("Ghost/surpriseTex/schoolgirl3-5");
			scModelParent = (GameObject)UnityEngine.Object.Instantiate(scPrefab);
			// For ghosts 13 and 19 the tracked object is a named child of the spawned prefab,
			// while scModelParent holds the root so both can be destroyed later; for the other ids
			// scModelParent stays null.
			scModel = scModelParent.transform.Find("mixamorig:Hips").gameObject;
		}
		if (this.ghostId == 19)
		{
			scPrefab = (GameObject)Resources.Load("Ghost/surpriseTex/neckless-3");
			scModelParent = (GameObject)UnityEngine.Object.Instantiate(scPrefab);
			scModel = scModelParent.transform.Find("Bip001").gameObject;
		}
		if (this.ghostId == 25)
		{
			scPrefab = (GameObject)Resources.Load("effect/namakubi_effect");
			scModel = (GameObject)UnityEngine.Object.Instantiate(scPrefab);
		}
		if (this.ghostId == 31)
		{
			scPrefab = (GameObject)Resources.Load("Ghost/surpriseTex/doll_effect");
			scModel = (GameObject)UnityEngine.Object.Instantiate(scPrefab);
		}
		if (this.ghostId == 33)
		{
			scPrefab = (GameObject)Resources.Load("Ghost/surpriseTex/nuigurumi_effect");
			scModel = (GameObject)UnityEngine.Object.Instantiate(scPrefab);
		}
		// scModel is assigned only for ids 13, 19, 25, 31 and 33, the ids Start uses to start this
		// coroutine.
		scModel.transform.position = new Vector3(base.transform.position.x, 4.2f, base.transform.position.z);
		GameObject playerCamObj = GameObject.Find("Player");
		Quaternion currentRot = playerCamObj.transform.rotation;
		float fallTime = 0f;
		while (fallTime < 2.2f)
		{
			fallTime += Time.deltaTime;
			this.changeActObject(string.Empty);
			Vector3 newRotation = Quaternion.LookRotation(scModel.transform.position - this.con.transform.position).eulerAngles;
			// Slerp with deltaTime*10 covers a fraction of the remaining turn each frame, about 17
			// percent at 60 fps, so the view eases toward the target instead of finishing at a set
			// time.
			this.con.transform.rotation = Quaternion.Slerp(this.con.transform.rotation, Quaternion.Euler(newRotation), Time.deltaTime * 10f);
			yield return null;
		}
		fallTime = 0f;
		// The second phase zeroes pitch and roll, so the player's view levels out while still
		// facing the model's direction.
		while (fallTime < 1.2f)
		{
			fallTime += Time.deltaTime;
			this.changeActObject(string.Empty);
			Vector3 newRotation = Quaternion.LookRotation(scModel.transform.position - this.con.transform.position).eulerAngles;
			newRotation.x = 0f;
			newRotation.z = 0f;
			this.con.transform.rotation = Quaternion.Slerp(this.con.transform.rotation, Quaternion.Euler(newRotation), Time.deltaTime * 10f);
			yield return null;
		}
		// The ghost takes the dropped model's position at that moment, before the model is
		// destroyed.
		base.transform.position = new Vector3(scModel.transform.position.x, scModel.transform.position.y, scModel.transform.position.z);
		UnityEngine.Object.Destroy(scModel);
		UnityEngine.Object.Destroy(scModelParent);
		if (this.ghostId == 13 || this.ghostId == 19)
		{
			this.ghostActionData.moveFlg = 1;
			this.ghostActionData.inCameraComeFlg = 1;
		}
		// Reloads the models for the restored flags, which adds them as further children.
		this.initAction();
		yield return null;
		yield break;
	}

	/// <summary>
	/// Turns every active object tagged "warashi" to face the Player object. The objects are
	/// collected before the half-second wait, and the player position is read as each tween starts.
	/// </summary>
	private IEnumerator individualAction5()
	{
		GameObject[] warashis = GameObject.FindGameObjectsWithTag("warashi");
		yield return new WaitForSeconds(0.5f);
		foreach (GameObject warashi in warashis)
		{
			GameObject playerCamObj = GameObject.Find("Player");
			iTween.LookTo(warashi, iTween.Hash(new object[]
			{
				"time",
				0.5,
				"looktarget",
				playerCamObj.transform.position
			}));
		}
		yield return null;
		yield break;
	}

	/// <summary>
	/// Waits until the player is within 6 units, turns the Player object to the ghost, then plays a
	/// clip and reloads the models with in-camera approach restored.
	/// </summary>
	private IEnumerator individualAction6()
	{
		this.damageFlg = false;
		this.ghostActionData.inCameraComeFlg = 0;
		while (Vector3.Distance(base.transform.position, this.con.transform.position) > 6f)
		{
			yield return null;
		}
		GameObject playerCamObj = GameObject.Find("Player");
		iTween.LookTo(playerCamObj, iTween.Hash(new object[]
		{
			"time",
			0.5,
			"looktarget",
			base.transform.position
		}));
		yield return new WaitForSeconds(1f);
		Vector3 newRotation = Quaternion.LookRotation(base.transform.position - this.con.transform.position).eulerAngles;
		newRotation.x = 0f;
		newRotation.z = 0f;
		// A single Slerp call, so it turns the controller only deltaTime*10 of the way toward the
		// ghost, about 16 percent at 60 fps.
		this.con.transform.rotation = Quaternion.Slerp(this.con.transform.rotation, Quaternion.Euler(newRotation), Time.deltaTime * 10f);
		if (this.ghostId == 14)
		{
			this.audio.clip = Main.sm.clip["4akete"];
		}
		if (this.ghostId == 20)
		{
			this.audio.clip = Main.sm.clip["scream1"];
		}
		if (this.userData.data.SEOn)
		{
			this.audio.Play();
		}
		// Restoring the flag before initAction makes it load inCameraComeObjName again.
		this.ghostActionData.inCameraComeFlg = 1;
		this.initAction();
		yield break;
	}

	/// <summary>
	/// Once the player is within 6 units, turns the Player object toward the ghost over 0.8 seconds
	/// and turns it back to the rotation stored before the turn 1.5 seconds later.
	/// </summary>
	private IEnumerator individualAction7()
	{
		while (Vector3.Distance(base.transform.position, this.con.transform.position) > 6f)
		{
			yield return null;
		}
		GameObject playerCamObj = GameObject.Find("Player");
		Vector3 orgRot = playerCamObj.transform.rotation.eulerAngles;
		iTween.LookTo(playerCamObj, iTween.Hash(new object[]
		{
			"time",
			0.8,
			"looktarget",
			base.transform.position
		}));
		yield return new WaitForSeconds(1.5f);
		iTween.RotateTo(playerCamObj, iTween.Hash(new object[]
		{
			"rotation",
			orgRot,
			"time",
			0.5
		}));
		yield break;
	}

	/// <summary>
	/// Shows the default model, moves the ghost to x 12.5, turns the Player object toward a fixed
	/// point and then slides the ghost linearly to x 5 over four seconds.
	/// </summary>
	private IEnumerator individualAction8()
	{
		this.transparentFlg = false;
		this.changeActObject(this.defaultGhostModelName);
		base.transform.position = new Vector3(12.5f, base.transform.position.y, base.transform.position.z);
		GameObject playerCamObj = GameObject.Find("Player");
		iTween.LookTo(playerCamObj, new Vector3(5.5f, 0f, 19.8f), 2f);
		yield return new WaitForSeconds(1f);
		// Only "x" is given, so iTween keeps the ghost's y and z while it moves.
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"time",
			4.0,
			"x",
			5f,
			"easetype",
			iTween.EaseType.linear
		}));
		yield break;
	}

	/// <summary>
	/// Spawns ten on-screen textures under "UICamera", one every 0 to 0.5 seconds, each at a random
	/// spot, and lets dispJUON fade each one.
	/// </summary>
	private IEnumerator individualAction9()
	{
		int i = 0;
		while (i < 10)
		{
			// Random.Range with int arguments excludes the maximum, so the roll is 0 or 1 and each
			// prefab has an even chance.
			string juonTexName = (UnityEngine.Random.Range(0, 2) != 0) ? "tex_on" : "tex_ju";
			Debug.Log("JUON:" + juonTexName);
			GameObject juonPrefab = (GameObject)Resources.Load("Ghost/surpriseTex/" + juonTexName);
			GameObject juonObj = (GameObject)UnityEngine.Object.Instantiate(juonPrefab);
			juonObj.transform.parent = GameObject.Find("UICamera").transform;
			// Local x in -500 to 500 and y in -250 to 250 under the UI camera.
			juonObj.transform.localPosition = new Vector3(UnityEngine.Random.Range(-500f, 500f), UnityEngine.Random.Range(-250f, 250f), 0f);
			juonObj.transform.localScale = Vector3.one;
			base.StartCoroutine(this.dispJUON(juonObj));
			yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 0.5f));
			i++;
		}
		yield return new WaitForSeconds(5f);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Raises UITexture.alpha by 0.2 five times at 0.1-second steps, holds for half a second,
	/// lowers it by 0.1 ten times, then destroys the object; from alpha 0 that is 0 to 1 in 0.5
	/// seconds and back in 1 second.
	/// </summary>
	private IEnumerator dispJUON(GameObject juonObj)
	{
		UITexture uiTex = juonObj.GetComponent<UITexture>();
		for (int i = 0; i < 5; i++)
		{
			uiTex.alpha += 0.2f;
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.5f);
		for (int j = 0; j < 10; j++)
		{
			uiTex.alpha -= 0.1f;
			yield return new WaitForSeconds(0.1f);
		}
		UnityEngine.Object.Destroy(juonObj);
		yield return null;
		yield break;
	}

	/// <summary>
	/// With sakuraLife at zero or below, nothing else runs, so the ghost neither moves nor is
	/// destroyed.
	/// </summary>
	private void Update()
	{
		if (this.userData.data.sakuraLife <= 0)
		{
			this.speed = 0f;
		}
		else
		{
			// Outside room action a live ghost hides every model and mutes its audio each frame;
			// the else branch also runs when life is zero or below, so death handling still
			// happens.
			if (!Main.roomActionFlg && this.life > 0)
			{
				this.changeActObject(string.Empty);
				this.audio.mute = true;
			}
			else
			{
				// lastGhostObjName is set only by changeActObject with a non-empty name; while it
				// is still null no child matches, so every model stays hidden.
				this.changeActObject(this.lastGhostObjName);
				if (this.audio.mute)
				{
					this.audio.mute = false;
				}
				// frameCounter limits the fade to the first 100 counted frames and times the
				// tap-run turn, which fires when it reaches 10 after tapAction resets it.
				this.frameCounter++;
				this.playerDistance = Vector3.Distance(base.transform.position, this.con.transform.position);
				if (this.playerDistance <= 1.7 && Main.instance.sakuraFirstMove)
				{
					// attackTimer is not reset when the player leaves the 1.7-unit range, so
					// contact time carries over to the next approach.
					this.attackTimer += Time.deltaTime;
					// roll is 0 about one time in 20 (range 0..19). The first frame inside 1.7 units
					// and then every full second of contact also count as a hit.
					int roll = UnityEngine.Random.Range(0, 20);
					if (roll == 0 || !this.firstAttack || this.attackTimer >= 1.0)
					{
						this.firstAttack = true;
						this.attackTimer = 0f;
						// Hits while damageFlg is false still reset the timer but report nothing.
						if (this.damageFlg)
						{
							Main.sakuraDamageId = this.ghostId;
							Main.sakuraDamageGhostObj = base.gameObject;
						}
					}
				}
				// && binds tighter than ||, so a new ghost shows its default model at once, while
				// others wait for the player within 5 units after sakuraFirstMove; transparentFlg
				// stays false afterwards.
				if (this.transparentFlg && (this.playerDistance <= 5.0 && Main.instance.sakuraFirstMove || this.newGhost))
				{
					this.transparentFlg = false;
					this.changeActObject(this.defaultGhostModelName);
				}
				// Alpha rises 0.05 per frame from currentAlpha toward targetAlpha (0 to 0.7 takes
				// about 14 frames). The value applied is the one before the increment, so the
				// applied alpha trails the counter by one step.
				if (this.currentAlpha < this.targetAlpha && this.life > 0 && this.frameCounter < 100)
				{
					foreach (Transform transform in base.transform)
					{
						this.setAlpha(transform, this.currentAlpha);
					}
					this.currentAlpha += 0.05f;
				}
				// Any damage turns damageFlg back on, overriding the false set by
				// individualAction1 and individualAction6.
				if (this.life < this.ghostData.HP)
				{
					this.damageFlg = true;
				}
				// Ghost 8 spawns one "hands" object, found by name so it is not spawned twice, and
				// pulls the player toward itself while farther than 3 units.
				if (this.ghostId == 8 && (this.surpriseFlg || this.newGhost) && this.playerDistance > 3.0)
				{
					if (GameObject.Find("hands") == null)
					{
						Debug.Log("HandsHandsHandsHandsHandsHandsHands");
						GameObject handsPrefab = (GameObject)Resources.Load("FirstGhostAction/hands");
						GameObject handsObj = (GameObject)UnityEngine.Object.Instantiate(handsPrefab);
						handsObj.name = "hands";
						iTween.MoveTo(handsObj, iTween.Hash(new object[]
						{
							"time",
							0.2f,
							"y",
							0
						}));
					}
					// Each axis of the offset is divided by its own random 40 to 120, and the pull
					// is not scaled by deltaTime: a ghost 6 units away on x moves the player 0.05
					// to 0.15 units that frame.
					float pullX = (base.transform.position.x - this.con.transform.position.x) / UnityEngine.Random.Range(40f, 120f);
					float pullY = (base.transform.position.y - this.con.transform.position.y) / UnityEngine.Random.Range(40f, 120f);
					float pullZ = (base.transform.position.z - this.con.transform.position.z) / UnityEngine.Random.Range(40f, 120f);
					this.con.Move(new Vector3(pullX, pullY, pullZ));
				}
				if (this.ghostId == 24 && (this.surpriseFlg || this.newGhost) && this.playerDistance > 2.0)
				{
					if (GameObject.Find("butterfly_all") == null)
					{
						GameObject butterflyPrefab = (GameObject)Resources.Load("FirstGhostAction/butterfly_all");
						GameObject butterflyObj = (GameObject)UnityEngine.Object.Instantiate(butterflyPrefab);
						butterflyObj.name = "butterfly_all";
						iTween.MoveTo(butterflyObj, iTween.Hash(new object[]
						{
							"time",
							0.2f,
							"y",
							0
						}));
					}
					float pullX = (base.transform.position.x - this.con.transform.position.x) / UnityEngine.Random.Range(40f, 120f);
					float pullY = (base.transform.position.y - this.con.transform.position.y) / UnityEngine.Random.Range(40f, 120f);
					float pullZ = (base.transform.position.z - this.con.transform.position.z) / UnityEngine.Random.Range(40f, 120f);
					this.con.Move(new Vector3(pullX, pullY, pullZ));
				}
				// The divisors here are 20 to 70, a stronger pull: 6 units gives 0.086 to 0.3
				// units per frame.
				if (this.ghostId == 23 && (this.surpriseFlg || this.newGhost) && this.playerDistance > 3.5)
				{
					if (GameObject.Find("raven-all_m") == null)
					{
						GameObject ravenPrefab = (GameObject)Resources.Load("FirstGhostAction/raven-all_m");
						GameObject ravenObj = (GameObject)UnityEngine.Object.Instantiate(ravenPrefab);
						ravenObj.name = "raven-all_m";
						iTween.MoveTo(ravenObj, iTween.Hash(new object[]
						{
							"time",
							0.2f,
							"y",
							0
						}));
					}
					float pullX = (base.transform.position.x - this.con.transform.position.x) / UnityEngine.Random.Range(20f, 70f);
					float pullY = (base.transform.position.y - this.con.transform.position.y) / UnityEngine.Random.Range(20f, 70f);
					float pullZ = (base.transform.position.z - this.con.transform.position.z) / UnityEngine.Random.Range(20f, 70f);
					this.con.Move(new Vector3(pullX, pullY, pullZ));
				}
				// Ghost 12 pulls without spawning anything, and only while its life is between 1
				// and 4.
				if (this.ghostId == 12 && this.playerDistance > 2.0 && this.life < 5 && this.life > 0 && (this.surpriseFlg || this.newGhost))
				{
					float pullX = (base.transform.position.x - this.con.transform.position.x) / UnityEngine.Random.Range(40f, 120f);
					float pullY = (base.transform.position.y - this.con.transform.position.y) / UnityEngine.Random.Range(40f, 120f);
					float pullZ = (base.transform.position.z - this.con.transform.position.z) / UnityEngine.Random.Range(40f, 120f);
					this.con.Move(new Vector3(pullX, pullY, pullZ));
				}
				// Death: disables the collider, hides the model and removes the per-id effects
				// before destroying the ghost; Object.Destroy takes effect after the current
				// frame, so the rest of this Update still runs.
				if (this.life <= 0)
				{
					base.collider.enabled = false;
					this.speed = 0f;
					if (this.currentGhostObj != null)
					{
						this.currentGhostObj.SetActive(false);
					}
					if (this.ghostId == 8)
					{
						GameObject handsObj = GameObject.Find("hands");
						if (handsObj != null)
						{
							UnityEngine.Object.Destroy(handsObj);
						}
					}
					if (this.ghostId == 12)
					{
						// This cleanup uses the tag "warashi_all", not the "warashi" tag read by
						// individualAction5.
						foreach (GameObject warashiObj in GameObject.FindGameObjectsWithTag("warashi_all"))
						{
							UnityEngine.Object.Destroy(warashiObj);
						}
					}
					if (this.ghostId == 24)
					{
						GameObject butterflyObj = GameObject.Find("butterfly_all");
						if (butterflyObj != null)
						{
							UnityEngine.Object.Destroy(butterflyObj);
						}
					}
					if (this.ghostId == 23)
					{
						GameObject ravenObj = GameObject.Find("raven-all_m");
						if (ravenObj != null)
						{
							UnityEngine.Object.Destroy(ravenObj);
						}
					}
					UnityEngine.Object.Destroy(base.gameObject);
				}
				if (this.ghostActionData != null)
				{
					// Wandering moves 1.5 units per second along local forward and pauses while a
					// tap or in-camera approach is active.
					if (this.ghostActionData.moveFlg == 1 && !this.tapFlg && !this.inComeFlg)
					{
						base.transform.Translate(Vector3.forward * Time.deltaTime * 1.5f);
						// Outside the area with x between -0.6 and 9.8 and z between 4 and 13.2,
						// the ghost turns 60 degrees per second until its heading is within 30
						// degrees of the point (4.6, y, 10.1).
						if (!(base.transform.position.x > -0.6f && base.transform.position.x < 9.8f && base.transform.position.z > 4.0 && base.transform.position.z < 13.2))
						{
							Vector3 foward = base.transform.TransformDirection(Vector3.forward);
							Vector3 targetDirection = new Vector3(4.6f, base.transform.position.y, 10.1f) - base.transform.position;
							float angle = Vector3.Angle(foward, targetDirection);
							if (angle > 30f)
							{
								base.transform.Rotate(new Vector3(0f, Time.deltaTime * 60f, 0f));
							}
							this.speed = 0.2f;
						}
						else
						{
							this.speed = 1f;
						}
					}
					// Fires on one frame only, the tenth counted after tapAction; adding 180 to
					// the yaw aims the single Slerp step away from the player.
					if (this.ghostActionData.tapRunFlg == 1 && this.tapFlg && this.frameCounter == 10)
					{
						Vector3 newRotation = Quaternion.LookRotation(this.con.transform.position - base.transform.position).eulerAngles;
						newRotation.x = 0f;
						newRotation.y += 180f;
						newRotation.z = 0f;
						this.speed = 1f;
						base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(newRotation), Time.deltaTime * 10f);
					}
					// Yaw-only turn toward the player each frame; the ghost advances only while
					// farther than 1.5 units.
					if ((this.ghostActionData.tapComeFlg == 1 && this.tapFlg) || (this.ghostActionData.inCameraComeFlg == 1 && this.inComeFlg))
					{
						Vector3 newRotation = Quaternion.LookRotation(this.con.transform.position - base.transform.position).eulerAngles;
						newRotation.x = 0f;
						newRotation.z = 0f;
						base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(newRotation), Time.deltaTime * 10f);
						if (Vector3.Distance(base.transform.position, this.con.transform.position) > 1.5f)
						{
							if (this.ghostActionData.inCameraComeFlg == 1 && this.inComeFlg)
							{
								this.speed = 1.5f;
							}
							if (this.ghostActionData.tapComeFlg == 1 && this.tapFlg)
							{
								// When both approaches are active, the tap speed wins because it
								// is assigned second; with the 1 in 3 tripling, a tapped ghost
								// moves at 2 or 6 units per second.
								this.speed = 2f;
							}
							if (UnityEngine.Random.Range(0, 3) == 0)
							{
								this.speed *= 3f;
							}
							base.transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
							float heightDiff = this.con.transform.position.y - base.transform.position.y;
							// Vertical motion is proportional to the height gap: a gap of 1 unit
							// moves the ghost up by deltaTime that frame, so it closes smoothly.
							base.transform.Translate(Vector3.up * Time.deltaTime * heightDiff * 1f);
						}
						// flashMoveFlg comes from the first tap on ghost 12: the ghost faces the
						// player, jumps to the player's position and steps back 1.6 units along
						// that facing, ending 1.6 units from the player on the side it came from.
						if (this.ghostActionData.tapComeFlg == 1 && this.tapFlg && this.flashMoveFlg)
						{
							newRotation = Quaternion.LookRotation(this.con.transform.position - base.transform.position).eulerAngles;
							newRotation.x = 0f;
							newRotation.z = 0f;
							base.transform.rotation = Quaternion.Euler(newRotation);
							base.transform.position = this.con.transform.position;
							base.transform.Translate(Vector3.forward * -1.6f);
						}
					}
					// The test is the angle between the ghost's own forward and the direction to
					// the player, so it triggers when the ghost faces the player within 30
					// degrees.
					if (this.ghostActionData.inCameraComeFlg == 1)
					{
						Vector3 foward = base.transform.TransformDirection(Vector3.forward);
						Vector3 targetDirection = this.con.transform.position - base.transform.position;
						float angle = Vector3.Angle(foward, targetDirection);
						if (angle < 30f && Main.instance.sakuraFirstMove)
						{
							this.inCamAction();
						}
					}
					// After the first tap, a ghost with lookAtFlg keeps turning its yaw toward the
					// player.
					if (this.ghostActionData.lookAtFlg == 1 && this.firstTappedFlg)
					{
						Vector3 newRotation = Quaternion.LookRotation(this.con.transform.position - base.transform.position).eulerAngles;
						newRotation.x = 0f;
						newRotation.z = 0f;
						base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(newRotation), Time.deltaTime * 10f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Instantiates Resources "Ghost/" plus objName as an inactive child named objName, so
	/// changeActObject can find it by that name, raised by ghostData.exowaterOffset.
	/// </summary>
	private void actObjLoad(string objName)
	{
		GameObject actPrefab = (GameObject)Resources.Load("Ghost/" + objName);
		GameObject actObj = (GameObject)UnityEngine.Object.Instantiate(actPrefab);
		actObj.transform.parent = base.transform;
		actObj.name = objName;
		actObj.transform.localPosition = new Vector3(0f, (float)this.ghostData.exowaterOffset, 0f);
		actObj.transform.localRotation = Quaternion.identity;
		actObj.SetActive(false);
	}

	/// <summary>
	/// Handles a tap on the ghost. tapFlg becomes true on a coin flip or always when
	/// tapVibrationFlg is 1, and nothing in this class clears it, so later taps need no roll.
	/// </summary>
	public void tapAction()
	{
		if (UnityEngine.Random.Range(0, 2) == 0 || this.ghostActionData.tapVibrationFlg == 1)
		{
			this.tapFlg = true;
		}
		if (this.ghostActionData.tapComeFlg == 1 && this.tapFlg)
		{
			this.changeActObject(this.ghostActionData.tapComeObjName);
		}
		if (this.ghostActionData.tapVibrationFlg == 1)
		{
			this.changeActObject(this.ghostActionData.tapVibrationObjName);
		}
		// Coming after the come and vibration switches, the run model wins when several tap flags
		// are set, and resetting frameCounter times Update's turn-away on its tenth frame.
		if (this.ghostActionData.tapRunFlg == 1 && this.tapFlg)
		{
			this.frameCounter = 0;
			this.changeActObject(this.ghostActionData.tapRunObjName);
		}
		// Everything in this block happens on the first tap only, because firstTappedFlg is set at
		// the end.
		if (!this.firstTappedFlg)
		{
			foreach (Transform transform in base.transform)
			{
				this.setAlpha(transform, 0.8f);
			}
			if (this.tapFlg && (this.ghostActionData.tapComeFlg == 1 || this.ghostActionData.tapRunFlg == 1))
			{
				// Each voice table has 35 rows indexed by ghostId minus 1, so ghostId must be 1 to
				// 35; a row holding only an empty string, such as row 8 here, leaves the ghost
				// silent.
				string[] voices = this.tapActionVoice[this.ghostId - 1];
				string clipName = voices[UnityEngine.Random.Range(0, voices.Length)];
				Debug.Log("tapActionVoice ClipName:" + clipName);
				if (clipName != string.Empty)
				{
					this.audio.clip = Main.sm.clip[clipName];
					if (this.userData.data.SEOn)
					{
						this.audio.Play();
					}
				}
			}
			else
			{
				string[] voices = this.noTapActionVoice[this.ghostId - 1];
				string clipName = voices[UnityEngine.Random.Range(0, voices.Length)];
				Debug.Log("noTapActionVoice ClipName:" + clipName);
				if (clipName != string.Empty)
				{
					this.audio.clip = Main.sm.clip[clipName];
					if (this.userData.data.SEOn)
					{
						this.audio.Play();
					}
				}
			}
			// The first tap on ghost 12, when new or surprising and no "ZASHIKIWARASHI_ALL" object
			// is found, spawns that prefab, enables the snap in Update's come branch, stops
			// wandering and turns the spawned objects toward the player.
			if (this.ghostId == 12 && (this.newGhost || this.surpriseFlg) && GameObject.Find("ZASHIKIWARASHI_ALL") == null)
			{
				Debug.Log("warashiwarashiwarashiwarashiwarashiwarashiwarashi");
				GameObject warashiPrefab = (GameObject)Resources.Load("Ghost/surpriseTex/ZASHIKIWARASHI_ALL");
				GameObject warashiObj = (GameObject)UnityEngine.Object.Instantiate(warashiPrefab);
				this.flashMoveFlg = true;
				this.ghostActionData.moveFlg = 0;
				base.StartCoroutine(this.individualAction5());
			}
		}
		this.firstTappedFlg = true;
	}

	/// <summary>
	/// inComeFlg is set even when no model switches, so Update's in-camera approach starts with it.
	/// Models switch only within 6 units and after transparentFlg is cleared, and vibration wins
	/// when both flags are set.
	/// </summary>
	public void inCamAction()
	{
		this.inComeFlg = true;
		if (this.ghostActionData.inCameraComeFlg == 1 && this.playerDistance < 6.0 && !this.transparentFlg)
		{
			this.changeActObject(this.ghostActionData.inCameraComeObjName);
		}
		if (this.ghostActionData.inCameraVibrationFlg == 1 && this.playerDistance < 6.0 && !this.transparentFlg)
		{
			this.changeActObject(this.ghostActionData.inCameraVibrationObjName);
		}
	}

	/// <summary>
	/// Switches on the first direct child whose name equals newObjName and switches off every child
	/// with a different name. A later child with the same name is left as it was but still becomes
	/// currentGhostObj, so with duplicates currentGhostObj is the last match.
	/// </summary>
	private void changeActObject(string newObjName)
	{
		bool activated = false;
		foreach (Transform transform in base.transform)
		{
			if (transform.name == newObjName)
			{
				if (!activated)
				{
					transform.gameObject.SetActive(true);
					activated = true;
				}
				this.currentGhostObj = transform.gameObject;
				if (newObjName != string.Empty)
				{
					this.lastGhostObjName = newObjName;
				}
			}
			else
			{
				transform.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Plays one random entry of the ghost's startVoice row, but only with sound effects on and a
	/// non-empty clip name.
	/// </summary>
	private void startPlayVoice()
	{
		if (!this.userData.data.SEOn)
		{
			return;
		}
		string[] voices = this.startVoice[this.ghostId - 1];
		string clipName = voices[UnityEngine.Random.Range(0, voices.Length)];
		if (clipName == string.Empty)
		{
			return;
		}
		this.audio.clip = Main.sm.clip[clipName];
		this.audio.Play();
	}

	/// <summary>
	/// Cached from UserData.instance in Start; read for SEOn and sakuraLife.
	/// </summary>
	private UserData userData;

	public GameObject characterObj;

	public int debugInfo;

	/// <summary>
	/// Index into the voice tables (minus 1) and selector for the individual actions and pull
	/// effects.
	/// </summary>
	public int ghostId;

	/// <summary>
	/// Values 1 to 7 select the door in individualAction2 and individualAction2_x.
	/// </summary>
	public int posNo;

	private int action;

	/// <summary>
	/// Set by tapAction or individualAction2_x; enables the tap-come and tap-run branches of
	/// Update.
	/// </summary>
	private bool tapFlg;

	/// <summary>
	/// Set by the first tap on ghost 12; makes the tap-come branch snap the ghost next to the
	/// player.
	/// </summary>
	private bool flashMoveFlg;

	private bool firstTappedFlg;

	/// <summary>
	/// Set by inCamAction; enables the in-camera approach in Update.
	/// </summary>
	private bool inComeFlg;

	private bool roomOutActionCount;

	/// <summary>
	/// Model shown when transparentFlg clears; set by initAction from moveObjName or
	/// vibrationObjName.
	/// </summary>
	public string defaultGhostModelName;

	public GhostData ghostData;

	public GhostActionData ghostActionData;

	private GameObject currentGhostObj;

	/// <summary>
	/// Last non-empty name passed to changeActObject; Update shows it whenever room action is on or
	/// the ghost is dead.
	/// </summary>
	private string lastGhostObjName;

	private CharacterController con;

	/// <summary>
	/// While true, Update does not switch to the default model.
	/// </summary>
	public bool transparentFlg = true;

	private float currentAlpha;

	private float speed = 1f;

	/// <summary>
	/// Fade-in target; ofudaEffect can overwrite it.
	/// </summary>
	private float targetAlpha = 0.7f;

	public bool newGhost;

	private int frameCounter;

	/// <summary>
	/// Distance to the player controller, refreshed each active Update and read by inCamAction.
	/// </summary>
	public float playerDistance;

	public int life = 5;

	/// <summary>
	/// Seconds of contact inside 1.7 units; reaching 1 forces a hit.
	/// </summary>
	private float attackTimer;

	/// <summary>
	/// False until the first hit, so the first frame of contact always counts.
	/// </summary>
	private bool firstAttack;

	/// <summary>
	/// Controls whether a hit writes Main.sakuraDamageId and Main.sakuraDamageGhostObj.
	/// </summary>
	private bool damageFlg = true;

	public bool deadFlg;

	private AudioSource audio;

	public bool surpriseFlg;

	/// <summary>
	/// One row per ghost id, indexed by ghostId minus 1; startPlayVoice picks one entry at random.
	/// </summary>
	private string[][] startVoice = new string[][]
	{
		new string[]
		{
			"are",
			"y1-19warai",
			"9_usotuki"
		},
		new string[]
		{
			"itaiyo01-2",
			"mouiikai1"
		},
		new string[]
		{
			"4gatagata"
		},
		new string[]
		{
			"chandler12"
		},
		new string[]
		{
			"kimo"
		},
		new string[]
		{
			"3_ufuufu"
		},
		new string[]
		{
			"ha-02-1"
		},
		new string[]
		{
			"reikan"
		},
		new string[]
		{
			"iki_otoko"
		},
		new string[]
		{
			"mituketa01-3"
		},
		new string[]
		{
			"reikan"
		},
		new string[]
		{
			"mouiikai1"
		},
		new string[]
		{
			"ha-02-1"
		},
		new string[]
		{
			"9_warai"
		},
		new string[]
		{
			"nfufufufu"
		},
		new string[]
		{
			"are"
		},
		new string[]
		{
			"y1-19warai"
		},
		new string[]
		{
			"y1-19warai"
		},
		new string[]
		{
			"7kimoi"
		},
		new string[]
		{
			"ojisan"
		},
		new string[]
		{
			"umeki",
			"devil_scared2"
		},
		new string[]
		{
			"9_usotuki"
		},
		new string[]
		{
			"crow2"
		},
		new string[]
		{
			"scream_of_a_monster1"
		},
		new string[]
		{
			"tumbling1"
		},
		new string[]
		{
			"6warai_hyahaha",
			"warai_itazura"
		},
		new string[]
		{
			"3_zon_woo",
			"ojisan"
		},
		new string[]
		{
			"umeki",
			"devil_scared2"
		},
		new string[]
		{
			"nigasanai"
		},
		new string[]
		{
			"bull_monster"
		},
		new string[]
		{
			"naki04-3"
		},
		new string[]
		{
			"kioku"
		},
		new string[]
		{
			"tumbling1"
		},
		new string[]
		{
			"3_zon_kizuku"
		},
		new string[]
		{
			"devil_laughing3"
		}
	};

	/// <summary>
	/// Used on the first tap when the tap does not start a come or run action.
	/// </summary>
	private string[][] noTapActionVoice = new string[][]
	{
		new string[]
		{
			"ikitokoe",
			"9_tasukete",
			"7kimoi"
		},
		new string[]
		{
			"ufufufu2",
			"3_ufuufu"
		},
		new string[]
		{
			"4gatagata"
		},
		new string[]
		{
			"chandler12"
		},
		new string[]
		{
			"kimo"
		},
		new string[]
		{
			"ufufufu2"
		},
		new string[]
		{
			"himei2"
		},
		new string[]
		{
			"reikan"
		},
		new string[]
		{
			"iki_otoko"
		},
		new string[]
		{
			"ufufufu2",
			"nigerutumori"
		},
		new string[]
		{
			"reikan"
		},
		new string[]
		{
			"ufufufu2"
		},
		new string[]
		{
			"3_ahhahha"
		},
		new string[]
		{
			"haa1",
			"9_tasukete"
		},
		new string[]
		{
			"nfufufufu"
		},
		new string[]
		{
			"3_ahhahha",
			"himei"
		},
		new string[]
		{
			"ikitokoe"
		},
		new string[]
		{
			"kimowarai"
		},
		new string[]
		{
			"7kimoi"
		},
		new string[]
		{
			"men_oo"
		},
		new string[]
		{
			"3_zon_kizuku",
			"devil_scared1"
		},
		new string[]
		{
			"9_tasukete"
		},
		new string[]
		{
			"crow2"
		},
		new string[]
		{
			"7kimoi"
		},
		new string[]
		{
			"himei"
		},
		new string[]
		{
			"warai_itazura"
		},
		new string[]
		{
			"men_oo",
			"moujya2"
		},
		new string[]
		{
			"3_zon_kizuku",
			"3_zon_warau",
			"devil_scared1"
		},
		new string[]
		{
			"warai4"
		},
		new string[]
		{
			"bull_monster"
		},
		new string[]
		{
			"naki04-3"
		},
		new string[]
		{
			"3_zon_hoeru"
		},
		new string[]
		{
			"scream1"
		},
		new string[]
		{
			"3_zon_warau"
		},
		new string[]
		{
			"devil_groaning3"
		}
	};

	/// <summary>
	/// Used on the first tap when tapFlg is set and tapComeFlg or tapRunFlg is 1; rows with only an
	/// empty string play nothing.
	/// </summary>
	private string[][] tapActionVoice = new string[][]
	{
		new string[]
		{
			"himei2",
			"nigerutumori",
			"ita01-2"
		},
		new string[]
		{
			"3_ufuufu"
		},
		new string[]
		{
			"gyaaaa_d",
			"4gatagata"
		},
		new string[]
		{
			"baby"
		},
		new string[]
		{
			"kimo"
		},
		new string[]
		{
			"ufufufu2"
		},
		new string[]
		{
			"ita01-2"
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			"gyaaaa_d",
			"nigerutumori"
		},
		new string[]
		{
			"reikan"
		},
		new string[]
		{
			"gyaaaa_d"
		},
		new string[]
		{
			"9_tasukete",
			"kimo"
		},
		new string[]
		{
			"nigasanai",
			"haa1"
		},
		new string[]
		{
			"nigerutumori"
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			"y1-19warai"
		},
		new string[]
		{
			"kimowarai"
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			"men_oo"
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			"crow2"
		},
		new string[]
		{
			"7kimoi"
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			"warai_itazura"
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			"3_zon_hoeru",
			"kaibutu_gaaa"
		},
		new string[]
		{
			"nigasanai"
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			"kaibutu_gaaa"
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			"3_zon_warau"
		},
		new string[]
		{
			"devil_groaning3"
		}
	};
}
