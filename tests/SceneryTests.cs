/*
 * Checks the small scenery and UI scripts on bare objects. Each test sets public fields, advances
 * time with Run or Host.Step, and reads back transforms, texture offsets, the skybox matrix,
 * canvas alpha, enabled flags and object activity. A few tests build the race level to see scripts
 * act on spawned rocks and the boundary. The last one checks the camera size and marker placement
 * against the screen size and orientation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : SceneTest
{
	static void Near (Vector3 expected, Vector3 actual)
	{
		// Compares vectors by distance under 1e-3 and prints both on failure, so float rotations
		// can be checked.
		Assert.True ((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
	}

	[Fact]
	public void MotionScriptsTurnAndLaunchTheirObjects ()
	{
		var spin = Level.Make ("Spin").AddComponent<Rotate> ();
		var spin1 = Level.Make ("Spin1").AddComponent<Rotate1> ();
		spin.speed = spin1.speed = 90f;
		Run (1f);
		// At 90°/s for 1 s both make a quarter turn: Rotate carries local up (0,1,0) to (-1,0,0),
		// and Rotate1 turns forward to (-1,0,0).
		Near (new Vector3 (-1f, 0f, 0f), spin.transform.rotation * new Vector3 (0f, 1f, 0f));
		Near (new Vector3 (-1f, 0f, 0f), spin1.transform.forward);

		var game = Level.Race ();
		Host.Step (0.02f);
		game.AddScore (250);
		var rock = UnityEngine.Object.Instantiate (game.other [0], Vector3.zero, Quaternion.Euler (0f, 90f, 0f));
		Host.Step (0.02f);
		var body = rock.GetComponent<Rigidbody> ();
		// At score 250 scoreController reads 2. A rock turned 90° about y has forward +x, yet it
		// moves at 7 along -x, against its forward.
		Assert.Equal (2f, game.scoreController);
		Near (new Vector3 (-7f, 0f, 0f), body.velocity);
		// The rock spins at a nonzero rate below 2, and its rotation changes on the next frame.
		Assert.InRange (body.angularVelocity.magnitude, 1e-6f, 2f);
		var turned = body.rotation;
		Host.Step (0.02f);
		Assert.NotEqual (turned, body.rotation);
	}

	[Fact]
	public void TexturesScrollAndTurn ()
	{
		var road = Level.Make ("Road");
		var paint = road.AddComponent<MeshRenderer> ().sharedMaterial;
		paint.SetTextureOffset ("_MainTex", new Vector2 (0.3f, 0f));
		road.AddComponent<OffsetScroller> ().scrollSpeed = 4f;
		var sky = Level.Make ("Sky");
		var skybox = sky.AddComponent<MeshRenderer> ();
		sky.AddComponent<CubemapRotation> ().speed = 10;
		Run (30f, 0.5f);
		// The y offset of both _MainTex and _BumpMap reaches 20 while the x of 0.3 is kept, and
		// the skybox matrix matches a 60° turn.
		Assert.Equal (20f, paint.GetTextureOffset ("_MainTex").y, 3);
		Assert.Equal (0.3f, paint.GetTextureOffset ("_MainTex").x);
		Assert.Equal (20f, paint.GetTextureOffset ("_BumpMap").y, 3);
		Assert.Equal ((float)Math.Sin (60 * Math.PI / 180), skybox.material.GetMatrix ("_Rotation") [0, 2], 4);
		Assert.Equal ((float)Math.Cos (60 * Math.PI / 180), skybox.material.GetMatrix ("_Rotation") [0, 0], 4);
		road.GetComponent<OffsetScroller> ().enabled = false;
		// Disabling the scroller sets main y back to 0 and the bump map offset to (0.3, 0).
		Assert.Equal ((0.3f, 0f), (paint.GetTextureOffset ("_BumpMap").x, paint.GetTextureOffset ("_BumpMap").y));
		Assert.Equal (0f, paint.GetTextureOffset ("_MainTex").y);
	}

	[Fact]
	public void OpacityFadesOutThenBackIn ()
	{
		var change = Level.Make ("Fade").AddComponent<OpacityChange> ();
		change.panel = change.gameObject.AddComponent<Image> ();
		var canvas = change.gameObject.AddComponent<CanvasRenderer> ();
		change.startAlpha0Or1 = 1f;
		Host.Step (0.02f);
		// Starting at alpha 1, one 0.02 s frame lowers it to 0.98.
		Assert.Equal (0.98f, canvas.GetAlpha (), 4);
		Run (2.26f);
		Assert.Equal (1f, change.onoff);
		// After a further 2.26 s onoff is 1 and alpha is near 0.1; 2.3 s later onoff is 0 and
		// alpha is back near 1.
		Assert.InRange (canvas.GetAlpha (), 0.09f, 0.11f);
		Run (2.3f);
		Assert.Equal (0f, change.onoff);
		Assert.InRange (canvas.GetAlpha (), 0.99f, 1f);
		// A panel that starts invisible fades in too.
		var fadeIn = Level.Make ("Fade in").AddComponent<OpacityChange> ();
		fadeIn.panel = fadeIn.gameObject.AddComponent<Image> ();
		var hidden = fadeIn.gameObject.AddComponent<CanvasRenderer> ();
		// With startAlpha0Or1 left unset, after one second onoff is 1 and alpha is near 0.1.
		Run (1f);
		Assert.Equal (1f, fadeIn.onoff);
		Assert.InRange (hidden.GetAlpha (), 0.09f, 0.11f);
	}

	[Fact]
	public void BlinkersHideThenShowEveryHalfSecond ()
	{
		var blink = Level.Make ("Blink");
		var image = blink.AddComponent<Image> ();
		var text = blink.AddComponent<Text> ();
		blink.AddComponent<ObjectOnOff> ();
		var arrow = Level.Make ("Arrow");
		var arrowImage = arrow.AddComponent<Image> ();
		arrow.AddComponent<UpDownMover> ();
		var newTop = Script<TextOnOff> ();
		newTop.taillight.SetActive (true);
		newTop.newTop.text = "NEW";
		var taillight = newTop.taillight.GetComponent<MeshRenderer> ();
		var coin = Script<WaitSeconds> ();
		// The coin text is hidden at 0.3 s and shown by 0.8 s, after the 0.7 s wait.
		coin.wait = 0.7f;
		Func<bool[]> state = () => new[] { image.enabled, text.enabled, arrowImage.enabled, newTop.newTop.text == "NEW", taillight.enabled };
		Run (0.3f);
		Assert.False (Shown (coin.coinText));
		// All blinkers are on at 0.3 s, off at 0.8 s, on at 1.3 s and off at 1.8 s.
		Assert.All (state (), Assert.True);
		Run (0.5f);
		Assert.All (state (), Assert.False);
		Assert.True (Shown (coin.coinText));
		Run (0.5f);
		Assert.All (state (), Assert.True);
		Run (0.5f);
		Assert.All (state (), Assert.False);
		blink.SetActive (false);
		Run (0.5f);
		// Once its object is inactive, the blinker's image stays off.
		Assert.False (image.enabled);
		// Switched off and on again, the "NEW" blink starts over, alone: it holds for half a second.
		newTop.enabled = false;
		newTop.enabled = true;
		Run (0.4f);
		Assert.True (newTop.newTop.text == "NEW" && taillight.enabled);
		Run (0.2f);
		Assert.False (newTop.newTop.text == "NEW" || taillight.enabled);
	}

	[Fact]
	public void LifetimesEndOrOutliveTheLevel ()
	{
		var hide = Level.Make ("Hide").AddComponent<DisableSelf> ();
		hide.secondsToWait = 1f;
		var spark = Level.Make ("Spark").AddComponent<DestroyByTime> ();
		spark.lifetime = 1.5f;
		var road = Level.Make ("Road");
		road.AddComponent<DontDestroy> ();
		Run (0.9f);
		// At 0.9 s both objects remain. The DisableSelf object is hidden by 1.1 s, after its 1 s
		// wait, and the spark is gone by 1.6 s, after its 1.5 s lifetime.
		Assert.True (Shown (hide.gameObject) && spark != null);
		Run (0.2f);
		Assert.False (Shown (hide.gameObject));
		Run (0.5f);
		Assert.True (spark == null);

		var game = Level.Race ();
		var boundary = GameObject.Find ("Boundary");
		Host.Step (0.02f);
		UnityEngine.Object.Destroy (game.player);
		var rock = UnityEngine.Object.Instantiate (game.other [0], Vector3.zero, Quaternion.identity);
		Host.Step (0.02f);
		Host.Trigger (boundary, rock, exit: true);
		Host.Step (0.02f);
		// With the car already destroyed, a rock leaving the boundary is still removed, and the
		// score stays x 0.
		Assert.True (rock == null);
		Assert.Equal ("x 0", game.scoreText.text);

		Application.LoadLevel ("Game");
		Host.Step (0.02f);
		// Loading Game keeps only the DontDestroy road.
		Assert.True (road != null && hide == null && game == null);
	}

	[Fact]
	public void ScreenFittingFollowsTheScreenAndTheCamera ()
	{
		var resizer = Level.Make ("Resizer").AddComponent<CameraResizer> ();
		resizer.cam = Level.Make ("Main Camera", "MainCamera").AddComponent<Camera> ();
		resizer.percentage = 0.01f;
		var cam = resizer.cam;
		cam.transform.position = new Vector3 (0f, 10f, 3f);
		cam.transform.rotation = Quaternion.Euler (90f, 0f, 0f);
		var marker = Level.Make ("Marker").AddComponent<MoveToResolution> ();
		Host.Step (0.02f);
		// The expected sizes equal percentage times screen width: 0.01 × 720 = 7.2 here, and 0.01
		// × 1280 = 12.8 once the width changes.
		Assert.Equal (7.2f, cam.orthographicSize, 4);
		// The marker sits 0.65 inside the camera's left edge (-7.2 × 720/1280) at y 7, with z at
		// the camera's 3 minus the size plus 19.
		Near (new Vector3 (-7.2f * 720 / 1280 + 0.65f, 7f, 3f - 7.2f + 19f), marker.transform.position);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.width = 1280;
		Screen.height = 720;
		Host.Step (0.02f);
		// The landscape request is undone, and the screen is back in portrait.
		Assert.Equal (ScreenOrientation.Portrait, Screen.orientation);
		Assert.Equal (12.8f, cam.orthographicSize, 4);
	}
}
