/*
 * Runs each job once through Scene's builders and checks its outcome with xUnit. Objects are fresh
 * for each test, but Input, Screen, GUI.matrix, the Physics layer flags and
 * TouchControl.controle_active are static and carry over, so each test sets or clears what it
 * reads.
 */
using UnityEngine;
using Xunit;
using static Scene;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, with the scripts joined by the example's Scene as the example joins them.
public class JobTests {

	[Fact]
	public void Zoom () {
		Camera_Distance zoom = Scene.Zoom();
		// Keys are released after each hold because Input's held set is static.
		Input.SetKey(KeyCode.E, true);
		Frames(40, zoom.Update);
		Assert.Equal(-5, zoom.transform.position.z, 3);
		Input.SetKey(KeyCode.E, false);
		Input.SetKey(KeyCode.R, true);
		Frames(200, zoom.Update);
		Input.SetKey(KeyCode.R, false);
		Assert.Equal(-80, zoom.transform.position.z, 3);
	}

	[Fact]
	public void Follow () {
		Camera_Horizontal_Script follow = Scene.Follow();
		follow.Target_Transform.position = new Vector3(3, 0, 7);
		follow.Update();
		Assert.Equal(new Vector3(3, 0, 7), follow.transform.position);
	}

	[Fact]
	public void TouchOrbit () {
		Camera_rotation orbit = Orbit(0);
		Touches(orbit.LateUpdate, new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(2, -50) });
		Assert.Equal(80, orbit.transform.eulerAngles.x, 3);
		Assert.Equal(10, orbit.transform.eulerAngles.y, 3);
		Assert.Equal(10, Vector3.Distance(orbit.transform.position, orbit.target.position), 3);
	}

	[Fact]
	public void CirclingCarCamera () {
		CarCamAround carCam = CarCamera();
		Frames(500, carCam.LateUpdate);
		Assert.InRange(carCam.transform.eulerAngles.y, 13, 20);
		Assert.InRange(carCam.transform.position.y, 1.25f, 1.35f);
		// The car sits at (2, 0.5, 1), so a GroundAim of (2, 0, 1) means the line of sight meets
		// the ground right below it.
		Assert.Equal(0, Vector3.Distance(GroundAim(carCam.transform), new Vector3(2, 0, 1)), 3);
	}

	[Fact]
	public void Buffers () {
		FlatCar_Buffer_Move_Script buffer = BufferCar();
		Collision push = Contact("Buffer_Base");
		Frames(7, () => { buffer.OnCollisionStay(push); buffer.Update(); });
		Assert.Equal(0.14f, buffer.Buffer_Collider.center.z, 4);
		buffer.OnCollisionExit();
		buffer.Update();
		Assert.Equal(0.137f, buffer.Buffer.localPosition.z, 4);
		Frames(150, buffer.Update);
		Assert.InRange(buffer.Buffer_Collider.center.z, -0.143f, -0.14f);
	}

	[Fact]
	public void Couplings () {
		FlatCar_HingeJoint_Break_Script hingeBreak = HingeCar();
		FlatCar_SpringJoint_Break_Script springBreak = SpringCar();
		Tip(45, hingeBreak, springBreak);
		Assert.Null(hingeBreak.hingeJoint);
		Assert.Null(hingeBreak.GetComponent(typeof(FlatCar_HingeJoint_Break_Script)));
		Assert.Null(springBreak.GetComponent(typeof(Joint)));
		Assert.Null(springBreak.GetComponent(typeof(FlatCar_SpringJoint_Break_Script)));
	}

	[Fact]
	public void Spinner () {
		Rotate spinner = Scene.Spinner();
		float start = spinner.transform.eulerAngles.y;
		Frames(10, spinner.Update);
		// 90 degrees a second for 10 frames of 0.02 s adds 18 degrees.
		Assert.Equal(start + 18, spinner.transform.eulerAngles.y, 0.005f);
	}

	[Theory]
	[InlineData(false, 0.1f)]
	[InlineData(true, -0.1f)]
	public void Scrolling (bool flipDirection, float timer) {
		SetScrollSpeed scroll = Scroller();
		scroll.flipDirection = flipDirection;
		Frames(10, scroll.Update);
		// Speed 0.5 for 10 frames of 0.02 s gives 0.5 × 0.2 = 0.1, and flipDirection negates it.
		Assert.Equal(timer, scroll.renderer.material.GetFloat("_EnvTimer"), 4);
	}

	[Fact]
	public void SteeringWheel () {
		SteeringControl steering = Wheel();
		// The flag is cleared first, since another test may have left this static flag set.
		TouchControl.controle_active = false;
		Touches(steering.Update, Finger(TouchPhase.Began, 0), Finger(TouchPhase.Moved, 45), Finger(TouchPhase.Moved, 90));
		steering.OnGUI();
		Assert.True(TouchControl.controle_active);
		// A quarter turn of the finger, from 0 to 90 degrees, gives 0.25.
		Assert.Equal(0.25f, steering.x, 4);
		// This element is -sin of the angle RotateAroundPivot applies, so 0 shows that no
		// quarter-turn rotation is left after OnGUI.
		Assert.Equal(0, GUI.matrix[0, 1]);
		Touches(steering.Update, Finger(TouchPhase.Ended, 90));
		Frames(10, steering.Update);
		// Once released, the wheel returns 250 degrees a second (see the rule tests), so 10 frames
		// of 0.02 s take 90 down to 40.
		Assert.Equal(40, steering.finalangle, 3);
	}

	[Fact]
	public void TrainSpeedLever () {
		Train_Move_Script train = Train(true, 1);
		train.Update();
		Assert.Equal(5, train.rigidbody.drag);
		train.TrainSpeedControl.transform.position = new Vector3(5, 0, 0);
		train.Update();
		Assert.Equal(1, train.rigidbody.drag);
		// angularVelocity is in world axes, and Scene turned the train so that its own x axis is
		// world -z.
		Assert.Equal(new Vector3(0, 0, -200), train.rigidbody.angularVelocity);
		Assert.True(Physics.GetIgnoreLayerCollision(8, 0));
		Assert.False(Physics.GetIgnoreLayerCollision(8, 8));
	}

	[Fact]
	public void GUIPlacement () {
		Screen.SetResolution(960, 600, true);
		UI ui = Label();
		ui.Awake();
		ui.Update();
		// At half of 1920x1200 the 192x120 inset halves, and Right and Bottom at 0.1 offset it by
		// -0.1 × 960 and -0.1 × 600.
		Assert.Equal(new Rect(-96, -60, 96, 60), ((GUITexture)ui.GetComponent(typeof(GUITexture))).pixelInset);
	}
}
