// Does the engine's part: builds the objects that the scripts look up, sets the screen, the clock and
// the input as a device would, and calls the scripts frame by frame, printing what came out.
using System;
using UnityEngine;
using static Scene;

Time.deltaTime = 0.02f;

// 1. Zoom: E held for 40 frames, then R for 200.
Camera_Distance zoom = Zoom();
foreach(KeyCode key in new KeyCode[] { KeyCode.E, KeyCode.R }){
	Input.SetKey(key, true);
	Frames(key == KeyCode.E ? 40 : 200, zoom.Update);
	Input.SetKey(key, false);
	Console.WriteLine($"1 Zoom: after {key}, {Vector3.Distance(zoom.transform.position, zoom.transform.parent.position):F2} from the target");
}

// 2. Follow: the target moves.
Camera_Horizontal_Script follow = Follow();
follow.Target_Transform.position = new Vector3(3, 0, 7);
follow.Update();
Console.WriteLine($"2 Follow: target at {follow.Target_Transform.position}, rig at {follow.transform.position}");

// 3. Touch orbit: a finger drags right and a little down, then far down.
Camera_rotation orbit = Orbit(0);
foreach(float drag in new float[] { -1, -50 }){
	Touches(orbit.LateUpdate, new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(2, drag) });
	Console.WriteLine($"3 Touch orbit: drag (2, {drag}), {Vector3.Distance(orbit.transform.position, orbit.target.position):F2} from the target, pitch {orbit.transform.eulerAngles.x:F1}, yaw {orbit.transform.eulerAngles.y:F1}");
}

// 4. Circling car camera.
CarCamAround carCam = CarCamera();
foreach(int count in new int[] { 50, 450 }){
	Frames(count, carCam.LateUpdate);
	Console.WriteLine($"4 Circling car camera: after {carCam.rot:F1} s, yaw {carCam.transform.eulerAngles.y:F1}, height {carCam.transform.position.y:F2}, aiming at the ground at {GroundAim(carCam.transform)}");
}

// 5. Buffers: pushed by a Buffer_Base at 2 units a second, then let go.
FlatCar_Buffer_Move_Script buffer = BufferCar();
Collision push = Contact("Buffer_Base");
foreach(int count in new int[] { 3, 4 }){
	Frames(count, () => { buffer.OnCollisionStay(push); buffer.Update(); });
	Console.WriteLine($"5 Buffers: pushed {count} frames more, buffer z {buffer.Buffer.localPosition.z:F3}, collider centre z {buffer.Buffer_Collider.center.z:F3}");
}
buffer.OnCollisionExit();
Frames(150, buffer.Update);
Console.WriteLine($"5 Buffers: let go 150 frames, buffer z {buffer.Buffer.localPosition.z:F3}, collider centre z {buffer.Buffer_Collider.center.z:F3}");

// 6. Couplings: two flat cars tipped 20 degrees, then 25 more.
FlatCar_HingeJoint_Break_Script hingeBreak = HingeCar();
FlatCar_SpringJoint_Break_Script springBreak = SpringCar();
foreach(float degrees in new float[] { 20, 25 }){
	Tip(degrees, hingeBreak, springBreak);
	Console.WriteLine($"6 Couplings: tipped {hingeBreak.transform.eulerAngles.z:F0}, hinge joint kept {hingeBreak.hingeJoint != null}, spring joint kept {springBreak.GetComponent(typeof(Joint)) != null}");
}

// 7. Spinner.
Rotate spinner = Spinner();
float start = spinner.transform.eulerAngles.y;
Frames(10, spinner.Update);
Console.WriteLine($"7 Spinner: random start {start:F1}, after 10 frames {spinner.transform.eulerAngles.y:F1}");

// 8. Scrolling.
SetScrollSpeed scroll = Scroller();
Frames(10, scroll.Update);
Console.WriteLine($"8 Scrolling: after 10 frames, _EnvTimer {scroll.renderer.material.GetFloat("_EnvTimer"):F3}");

// 9. Steering wheel: a finger begins right of the pivot, turns a quarter and lets go.
SteeringControl steering = Wheel();
Touches(steering.Update, Finger(TouchPhase.Began, 0), Finger(TouchPhase.Moved, 45), Finger(TouchPhase.Moved, 90));
steering.OnGUI();
Console.WriteLine($"9 Steering wheel: finalangle {steering.finalangle:F1}, controle_active {TouchControl.controle_active}, x {steering.x:F3}");
Touches(steering.Update, Finger(TouchPhase.Ended, 90));
Frames(10, steering.Update);
Console.WriteLine($"9 Steering wheel: the finger ended, 10 frames later finalangle {steering.finalangle:F1}");

// 10. Train: the lever in the braking zone, then forward.
Train_Move_Script train = Train(true, 1);
foreach(float leverX in new float[] { 1, 5 }){
	train.TrainSpeedControl.transform.position = new Vector3(leverX, 0, 0);
	train.Update();
	Console.WriteLine($"10 Train: lever x {leverX}, drag {train.rigidbody.drag}, angular velocity {train.rigidbody.angularVelocity}");
}
Console.WriteLine($"10 Train: layer 8 ignores layer 0 {Physics.GetIgnoreLayerCollision(8, 0)}, itself {Physics.GetIgnoreLayerCollision(8, 8)}");

// 11. GUI placement at half the reference resolution.
Screen.SetResolution(960, 600, true);
UI ui = Label();
ui.Awake();
ui.Update();
Rect inset = ((GUITexture)ui.GetComponent(typeof(GUITexture))).pixelInset;
Console.WriteLine($"11 GUI placement: at 960x600, inset x {inset.x}, y {inset.y}, width {inset.width}, height {inset.height}");

// Builds each job's objects under the names that the scripts look up.
public static class Scene {

	public static T Make<T> (string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	public static void Frames (int count, Action frame) {
		for(int i = 0; i < count; i++){
			frame();
		}
	}

	// One touch a frame, then no touch.
	public static void Touches (Action frame, params Touch[] touches) {
		foreach(Touch touch in touches){
			Input.touches = new Touch[] { touch };
			frame();
		}
		Input.touches = new Touch[0];
	}

	// A camera 20 units behind its parent, facing it.
	public static Camera_Distance Zoom () {
		Camera_Distance zoom = Make<Camera_Distance>("Zoom_Camera");
		zoom.transform.parent = new GameObject("Zoom_Target").transform;
		zoom.transform.position = new Vector3(0, 0, -20);
		return zoom;
	}

	public static Camera_Horizontal_Script Follow () {
		Camera_Horizontal_Script follow = Make<Camera_Horizontal_Script>("Camera_Rig");
		follow.Target_Transform = new GameObject("Follow_Target").transform;
		return follow;
	}

	public static Camera_rotation Orbit (float targetTilt) {
		Camera_rotation orbit = Make<Camera_rotation>("Orbit_Camera");
		orbit.target = new GameObject("Orbit_Target").transform;
		orbit.target.position = new Vector3(1, 0, 2);
		orbit.target.Rotate(new Vector3(0, 0, targetTilt));
		return orbit;
	}

	public static CarCamAround CarCamera () {
		CarCamAround carCam = Make<CarCamAround>("Car_Camera");
		carCam.target = new GameObject("Car").transform;
		carCam.target.position = new Vector3(2, 0.5f, 1);
		carCam.transform.position = new Vector3(0, 4, -5);
		return carCam;
	}

	// Where the camera's line of sight meets the ground.
	public static Vector3 GroundAim (Transform camera) {
		return camera.position + camera.forward * (-camera.position.y / camera.forward.y);
	}

	public static FlatCar_Buffer_Move_Script BufferCar () {
		FlatCar_Buffer_Move_Script buffer = Make<FlatCar_Buffer_Move_Script>("FlatCar");
		buffer.gameObject.AddComponent<BoxCollider>();
		new GameObject("Buffer").transform.parent = buffer.transform;
		buffer.Start();
		return buffer;
	}

	public static Collision Contact (string name) {
		return new Collision { gameObject = new GameObject(name), relativeVelocity = new Vector3(0, 0, 2) };
	}

	public static FlatCar_HingeJoint_Break_Script HingeCar () {
		FlatCar_HingeJoint_Break_Script hingeBreak = Make<FlatCar_HingeJoint_Break_Script>("FlatCar_Hinge");
		hingeBreak.gameObject.AddComponent<HingeJoint>();
		return hingeBreak;
	}

	public static FlatCar_SpringJoint_Break_Script SpringCar () {
		FlatCar_SpringJoint_Break_Script springBreak = Make<FlatCar_SpringJoint_Break_Script>("FlatCar_Spring");
		springBreak.joint = springBreak.gameObject.AddComponent<Joint>();
		return springBreak;
	}

	public static void Tip (float degrees, FlatCar_HingeJoint_Break_Script hingeBreak, FlatCar_SpringJoint_Break_Script springBreak) {
		hingeBreak.transform.Rotate(new Vector3(0, 0, degrees));
		springBreak.transform.Rotate(new Vector3(0, 0, degrees));
		hingeBreak.Update();
		springBreak.Update();
	}

	public static Rotate Spinner () {
		Rotate spinner = Make<Rotate>("Spinner");
		spinner.speed = new Vector3(0, 90, 0);
		spinner.Start();
		return spinner;
	}

	public static SetScrollSpeed Scroller () {
		SetScrollSpeed scroll = Make<SetScrollSpeed>("Scroller");
		scroll.gameObject.AddComponent<Renderer>();
		scroll.speed = 0.5f;
		return scroll;
	}

	public static SteeringControl Wheel () {
		Screen.SetResolution(1920, 1200, true);
		SteeringControl steering = Make<SteeringControl>("Steering");
		steering.wheel = new Texture2D();
		steering.Awake();
		return steering;
	}

	// A finger at an angle about the wheel's pivot at 1920x1200, with y down as the GUI has it.
	public static Touch Finger (TouchPhase phase, double degrees, float radius = 100) {
		double radians = degrees * Math.PI / 180;
		return new Touch { phase = phase, position = new Vector2(160 + radius * (float)Math.Cos(radians), 160 - radius * (float)Math.Sin(radians)) };
	}

	// A train turned 90 degrees about y, so its own x axis is the world's -z.
	public static Train_Move_Script Train (bool flag, float leverX) {
		new GameObject("TrainSpeedControl").transform.position = new Vector3(leverX, 0, 0);
		Train_Move_Script train = Make<Train_Move_Script>("Train");
		train.gameObject.AddComponent<Rigidbody>();
		train.transform.Rotate(new Vector3(0, 90, 0));
		train.Flag = flag;
		train.Start();
		return train;
	}

	// Anchored Right and Bottom at 0.1.
	public static UI Label () {
		GUITexture texture = Make<GUITexture>("Label");
		texture.pixelInset = new Rect(0, 0, 192, 120);
		UI ui = texture.gameObject.AddComponent<UI>();
		ui.anchorx = MUIxAnchor.Right;
		ui.anchory = MUIyAnchor.Bottom;
		ui.xpercentage = 0.1f;
		ui.ypercentage = 0.1f;
		return ui;
	}
}
