/*
 * Checks the edge cases behind the jobs: orbit drag inversion and angle wrapping, steering
 * wrap-around and slide-out, flat-car facing and tilt limits, the train's flag and lever zone, and
 * GUIRelative's signs.
 */
using UnityEngine;
using Xunit;
using static Scene;

// The rules and branches that the jobs rest on.
public class CameraTests {

	[Fact]
	public void DragIsInvertedWhenTheCameraIsUpsideDownToTheTarget () {
		Camera_rotation orbit = Orbit(180);
		Touches(orbit.LateUpdate, new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(2, 0) });
		// With the target tilted 180 degrees, the drag that gives yaw 10 when upright gives 350,
		// that is -10.
		Assert.Equal(-1, orbit.xsign);
		Assert.Equal(350, orbit.transform.eulerAngles.y, 3);
	}

	[Theory]
	[InlineData(-370, -10)]
	[InlineData(370, 10)]
	[InlineData(100, 80)]
	public void ClampAngleWrapsBeforeClamping (float angle, float clamped) {
		// Wrapping gives -370 + 360 = -10 and 370 - 360 = 10, both inside -20..80; 100 is past 80
		// and is clamped to 80.
		Assert.Equal(clamped, Camera_rotation.ClampAngle(angle, -20, 80));
	}
}

public class SteeringTests {

	[Fact]
	public void CrossingZeroIsASmallTurnAndTheAngleIsHeldWithinOneTurn () {
		SteeringControl steering = Wheel();
		Touches(steering.Update, Finger(TouchPhase.Began, 350), Finger(TouchPhase.Moved, 10));
		// Moving from 350 to 10 degrees counts as +20, not -340; then 10 to 30 adds 20 to 350, and
		// 370 is held at 360.
		Assert.Equal(20, steering.finalangle, 3);
		steering.finalangle = 350;
		Touches(steering.Update, Finger(TouchPhase.Moved, 30));
		Assert.Equal(360, steering.finalangle);
	}

	[Fact]
	public void AFingerSlidingOutIsDroppedAndTheWheelReturns () {
		SteeringControl steering = Wheel();
		Touches(steering.Update, Finger(TouchPhase.Began, 0), Finger(TouchPhase.Moved, 90), Finger(TouchPhase.Moved, 90, 400));
		// Radius 400 lies outside the wheel, so the finger is dropped.
		Assert.Equal(-1, steering.fingerid);
		steering.Update();
		// With no finger, the wheel returns 250 × 0.02 = 5 degrees a frame, from 90 to 85.
		Assert.Equal(90 - 250 * Time.deltaTime, steering.finalangle, 3);
		Touches(steering.Update, Finger(TouchPhase.Moved, 180), Finger(TouchPhase.Moved, 180));
		Assert.Equal(80, steering.finalangle, 3);
	}

	[Fact]
	public void ATouchBeginningOutsideTurnsNothing () {
		SteeringControl steering = Wheel();
		steering.finalangle = 90;
		Touches(steering.Update, Finger(TouchPhase.Began, 0, 400), Finger(TouchPhase.Moved, 45, 400));
		Assert.Equal(90, steering.finalangle);
	}

	[Fact]
	public void AwakeSizesTheWheelToTheScreen () {
		SteeringControl steering = Wheel();
		Screen.SetResolution(480, 320, true);
		// Wheel already ran Awake at 1920x1200, and calling it again at 480x320 must resize both
		// rects.
		steering.Awake();
		Assert.Equal(new Rect(20, 155, 160, 160), steering.rect);
		Assert.Equal(new Rect(15, 145, 175, 175), steering.touchrect);
	}
}

public class FlatCarTests {

	[Fact]
	public void OnlyBufferBasePushesAndATurnedCarPushesBackward () {
		FlatCar_Buffer_Move_Script buffer = BufferCar();
		buffer.transform.Rotate(new Vector3(0, 180, 0));
		buffer.Start();
		// Start reads the 180-degree turn as Reverse -1, so the buffer ends at -0.16.
		Assert.Equal(-1, buffer.Reverse);
		buffer.OnCollisionStay(Contact("Rail"));
		Assert.False(buffer.Buffer_Flag);
		Frames(9, () => { buffer.OnCollisionStay(Contact("Buffer_Base")); buffer.Update(); });
		Assert.Equal(-0.16f, buffer.Buffer.localPosition.z, 4);
	}

	[Theory]
	[InlineData(20)]
	[InlineData(340)]
	public void SmallTiltsHoldTheCoupling (float degrees) {
		FlatCar_HingeJoint_Break_Script hingeBreak = HingeCar();
		FlatCar_SpringJoint_Break_Script springBreak = SpringCar();
		Tip(degrees, hingeBreak, springBreak);
		Assert.NotNull(hingeBreak.hingeJoint);
		Assert.NotNull(springBreak.GetComponent(typeof(Joint)));
	}
}

public class TrainTests {

	[Fact]
	public void FlagOffChangesNothing () {
		// With Flag off, even lever x 5 leaves drag and angular velocity at their defaults.
		Train_Move_Script train = Train(false, 5);
		train.Update();
		Assert.Equal(0, train.rigidbody.drag);
		Assert.Equal(Vector3.zero, train.rigidbody.angularVelocity);
	}

	[Theory]
	[InlineData(-1)]
	[InlineData(3)]
	public void TheBrakingZoneEndsBeforeItsBounds (float leverX) {
		Train_Move_Script train = Train(true, leverX);
		train.Update();
		Assert.Equal(1, train.rigidbody.drag);
	}
}

public class GUIRelativeTests {

	[Theory]
	[InlineData(MUIxAnchor.Right, MUIyAnchor.Bottom, -1)]
	[InlineData(MUIxAnchor.Left, MUIyAnchor.Top, 1)]
	public void RightAndBottomNegateTheOffset (MUIxAnchor anchorx, MUIyAnchor anchory, float sign) {
		// The offset is size × fraction, so 1000 × 0.1 = 100 and 500 × 0.1 = 50, negated for Right
		// and Bottom.
		Assert.Equal(sign * 100, GUIRelative.xPercentFrom(anchorx, 1000, 0.1f), 3);
		Assert.Equal(sign * 50, GUIRelative.yPercentFrom(anchory, 500, 0.1f), 3);
	}
}
