/*
 * Exercises the physics scripts by sending OnCollisionEnter directly, with a Collision naming the
 * other object, and by running Host frames at the fixed 0.02 s step. Covers chests paying tools,
 * jump plates, where the star lands for each ground, the drop point, switches gating rotation and
 * wind, chests held at ground level, gravity flipping with the device, and arrow-key impulses.
 */
using UnityEngine;
using Xunit;

public class PhysicsTests : GameTest {

	/// <summary>
	/// Clones the registered prefab at the origin and runs a frame so the clone has Awake and Start
	/// before it is hit. The clone's name ends in "(Clone)".
	/// </summary>
	static GameObject Fire (string prefab) {
		GameObject shot = (GameObject)Object.Instantiate(Resources.Load(prefab), Vector3.zero, Quaternion.identity);
		Host.Frame();
		return shot;
	}

	static void Hit (GameObject target, GameObject by) {
		// Calls the handler directly, so no physics step is needed and the order of hits is exact.
		target.SendMessage("OnCollisionEnter", new Collision(by));
	}

	[Fact]
	public void ChestPaysOnceJumpPlateOnlySoundsOtherHitsExplodeAndGo () {
		Stage(1, 0);
		treasureScript chest = Scenes.Add<treasureScript>("chest01");
		chest.addNum = 2;
		// The bomb's hit on the chest plays se10, explodes the voxels, adds addNum 2 bombs and
		// raises the alert. The bomb is then switched off and destroyed.
		GameObject bomb = Fire("bombPrefab");
		string said = Output(() => Hit(bomb, chest.gameObject));
		Assert.Equal("sound: se10 (once)\nvoxels: bombPrefab(Clone) exploded\n", said.Replace("\r", ""));
		Assert.Equal(2, varMan.toolsRestBomb);
		Assert.True(varMan.showItemGetAlert);
		Assert.False(bomb.GetComponent<SphereCollider>().enabled || bomb.GetComponent<MeshRenderer>().enabled || bomb.GetComponent<TrailRenderer>().enabled);
		Assert.DoesNotContain(bomb, Object.FindObjectsOfType<GameObject>());

		varMan.showItemGetAlert = false;
		// A bushPrefab hit pays nothing.
		Hit(Fire("bushPrefab"), chest.gameObject);
		Assert.Equal(2, varMan.toolsRestBomb);
		Assert.False(varMan.showItemGetAlert);

		treasureScript shakeChest = Scenes.Add<treasureScript>("chest02");
		shakeChest.treasureType = 1;
		// treasureType 1 pays a shake charge instead of bombs.
		Hit(Fire("shakePrefab"), shakeChest.gameObject);
		Assert.Equal(1, varMan.toolsRestShake);

		GameObject push = Fire("bushPrefab");
		// Hitting a jump plate only plays se9; the shot stays alive with its collider on.
		Assert.Equal("sound: se9 (once)\n", Output(() => Hit(push, Scenes.Add<jumpPlateSc>("jumpPlate").gameObject)).Replace("\r", ""));
		Assert.Contains(push, Object.FindObjectsOfType<GameObject>());
		Assert.True(push.GetComponent<SphereCollider>().enabled);
	}

	[Theory]
	[InlineData(0, -19, 19, 1)]
	[InlineData(0, 19.5f, 0, 2)]
	[InlineData(1, 8, -8, 1)]
	[InlineData(1, 0, 8.5f, 2)]
	[InlineData(2, 7, 11, 1)]
	[InlineData(2, 0, 10.5f, 2)]
	[InlineData(3, -10, 31, 1)]
	[InlineData(3, 10.5f, 25, 2)]
	[InlineData(4, 6, 21, 1)]
	[InlineData(4, 0, 21.5f, 2)]
	[InlineData(5, 0, 0, 2)]
	public void StarLandingInsideTheGroundsTargetClearsOutsideFails (int ground, float x, float z, int result) {
		// Each ground pairs a point inside its target (1, clear) with one outside (2, fail);
		// ground 5 fails even at the origin. The result only appears on the next frame, which is
		// why the state is still 0 right after the hit.
		Stage(1, ground);
		GameObject star = Host.Find<starScript>().gameObject;
		star.transform.position = new Vector3(x, 0.5f, z);
		Hit(star, Host.Named("ground"));
		Assert.Equal(0, varMan.gameState);
		Host.Frame();
		Assert.Equal(result, varMan.gameState);
	}

	[Fact]
	public void StarLandsOnlyWhilePlayingAndFallingFailsOnce () {
		Stage(1, 0);
		GameObject star = Host.Find<starScript>().gameObject;
		// At y -9 a single frame fails the stage; once the state is reset, further frames don't
		// fail it again.
		star.transform.position = new Vector3(0, -9, 0);
		Host.Frame();
		Assert.Equal(2, varMan.gameState);
		varMan.gameState = 0;
		Host.Frame();
		Assert.Equal(0, varMan.gameState);

		// A landing hit while the state is 1 is ignored: after resetting to 0, the next frame
		// reports nothing even though (50, 0.5, 0) is outside.
		varMan.gameState = 1;
		star.transform.position = new Vector3(50, 0.5f, 0);
		Hit(star, Host.Named("ground"));
		varMan.gameState = 0;
		Host.Frame();
		Assert.Equal(0, varMan.gameState);
	}

	[Fact]
	public void StarReachingTheDropPointClears () {
		Stage(1, 0);
		GameObject dropPoint = Scenes.Add<starDropPoint>("dropPoint").gameObject;
		// Contact with the ground does nothing; only the star clears, and it does so at once,
		// without a frame.
		Hit(dropPoint, Host.Named("ground"));
		Assert.Equal(0, varMan.gameState);
		Hit(dropPoint, Host.Find<starScript>().gameObject);
		Assert.Equal(1, varMan.gameState);
	}

	[Fact]
	public void SwitchGatesSpinAndWind () {
		switchObject sw = Scenes.Add<switchObject>("switch");
		sw.objects[0] = new GameObject("on");
		sw.objects[1] = new GameObject("off");
		rotateObject spin = Scenes.Add<rotateObject>("spin");
		spin.isSwitchActivate = true;
		spin.rotateVec = Vector3.up;
		spin.rotateSpd = 50;
		rotateObject wheel = Scenes.Add<rotateObject>("wheel");
		wheel.physicalRot = wheel.isCenterRotate = true;
		wheel.rotateVec = Vector3.right;
		wheel.rotateSpd = 50;
		Rigidbody wheelBody = wheel.gameObject.AddComponent<Rigidbody>();
		wheelBody.centerOfMass = Vector3.right;
		windScript wind = Scenes.Add<windScript>("wind");
		wind.isSwitchActivate = true;
		wind.windVec = Vector3.forward;
		wind.windForce = 100;
		wind.effectObjects = new Rigidbody[] { Scenes.Add<Rigidbody>("leaf") };

		// Before the switch, the gated spin and wind stay still. The ungated wheel's centre of
		// mass is reset to zero and its x angular velocity becomes 1, which is rotateSpd 50 times
		// the 0.02 s step.
		Host.Frame();
		Assert.Equal(0, spin.transform.rotation.eulerAngles.y);
		Assert.Equal(0, wind.effectObjects[0].velocity.z);
		Assert.Equal(0, wheelBody.centerOfMass.x);
		Assert.Equal(1, wheelBody.angularVelocity.x, 3);

		// A hit named ground doesn't toggle; bushPrefab(Clone) does, showing objects[0] and hiding
		// objects[1].
		Hit(sw.gameObject, new GameObject("ground"));
		Assert.False(varMan.isToggle);
		Hit(sw.gameObject, new GameObject("bushPrefab(Clone)"));
		Assert.True(varMan.isToggle && sw.objects[0].activeSelf && !sw.objects[1].activeSelf);
		Host.Frame();
		// Now the gated parts move: 50 × 0.02 gives 1 degree of yaw, and windForce 100 × 0.02
		// gives 2 of velocity along z.
		Assert.Equal(1, spin.transform.rotation.eulerAngles.y, 3);
		Assert.Equal(2, wind.effectObjects[0].velocity.z, 3);

		// Each later named hit flips the toggle, so stone01 turns it off and the star turns it on
		// again.
		Hit(sw.gameObject, new GameObject("stone01"));
		Assert.False(varMan.isToggle || sw.objects[0].activeSelf || !sw.objects[1].activeSelf);
		Hit(sw.gameObject, new GameObject("star"));
		Assert.True(varMan.isToggle);
	}

	[Fact]
	public void JumpPlateLaunchesAlongItsUpAxisAndChestsStayAboveGround () {
		jumpPlateSc plate = Scenes.Add<jumpPlateSc>("jumpPlate");
		// Rolled -90 about z, the plate's up axis points along +x, so the launch adds 20 to x.
		// Without physicReset the old y of -30 remains; with it, the velocity is replaced.
		plate.transform.rotation = Quaternion.Euler(0, 0, -90);
		plate.forceCoe = 2;
		Rigidbody body = Scenes.Add<Rigidbody>("bushPrefab(Clone)");
		body.velocity = new Vector3(0, -30, 0);
		Hit(plate.gameObject, body.gameObject);
		Assert.Equal(new Vector3(20, -30, 0).ToString(), body.velocity.ToString());
		plate.physicReset = true;
		Hit(plate.gameObject, body.gameObject);
		Assert.Equal(new Vector3(20, 0, 0).ToString(), body.velocity.ToString());

		treasureScript chest = Scenes.Add<treasureScript>("chest01");
		// One frame lifts a chest that is below ground to y 0, keeping its x and z.
		chest.transform.position = new Vector3(3, -2, 4);
		Host.Frame();
		Assert.Equal(new Vector3(3, 0, 4).ToString(), chest.transform.position.ToString());
	}

	[Fact]
	public void UpsideDownFlipsGravityAndArrowKeysGiveOneImpulse () {
		gravityControl gravity = Scenes.Add<gravityControl>("gravity");
		// A tilt with y 0 or negative keeps normal gravity, while y 0.5 flips it. Destroying the
		// controller restores -9.81 at once.
		Input.acceleration = Vector3.zero;
		Host.Frame();
		Assert.Equal(-9.81f, Physics.gravity.y);
		Input.acceleration = new Vector3(0, -1, 0);
		Host.Frame();
		Assert.Equal(-9.81f, Physics.gravity.y);
		Input.acceleration = new Vector3(0, 0.5f, 0);
		Host.Frame();
		Assert.Equal(9.81f, Physics.gravity.y);
		Object.Destroy(gravity.gameObject);
		Assert.Equal(-9.81f, Physics.gravity.y);

		playerMove player = Scenes.Add<playerMove>("player");
		player.gameObject.AddComponent<Rigidbody>();
		// The key is held for one frame only. After three more frames the x velocity is still 5
		// and the yaw 270, so one press gives one impulse.
		Input.keysPressed.Add(KeyCode.RightArrow);
		Host.Frame();
		Input.keysPressed.Clear();
		Host.Frames(3);
		Assert.Equal(5, player.GetComponent<Rigidbody>().velocity.x);
		Assert.Equal(270, player.transform.rotation.eulerAngles.y, 3);
	}
}
