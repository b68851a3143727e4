/*
 * Loads the scene "samples" and checks each sample script's visible effect: saving and loading an
 * object, pushing a door, balls thrown by a timer, ad calls shown in the log label, centring
 * between two balls, and what Start skips during a load. Find and Copies search
 * Engine.AllGameObjects, so they see whatever the scene holds when called. Near compares vectors
 * within 0.001 because physics and rotation results are floats. Time moves only through Player.Run
 * commands such as "frames", "seconds" and "key".
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The sample scripts' jobs in the player's scene "samples".</summary>
public class SamplesTests
{
	static T Find<T>() where T : Component
	{
		// Returns the first object's component of type T; First throws if no object in the scene
		// has one.
		return Engine.AllGameObjects.Select(g => g.GetComponent<T>()).First(c => c != null);
	}

	static GameObject[] Copies(string prefab)
	{
		// Unity names instantiated copies with a "(Clone)" suffix; inactive copies are left out so
		// that destroyed or hidden balls are not counted.
		return Engine.AllGameObjects.Where(g => g.name == prefab + "(Clone)" && g.activeInHierarchy).ToArray();
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
	}

	[Fact]
	public void SStoresTheObjectAndLRestoresIt()
	{
		Player p = Start.Samples();
		GameObject o = Find<SaveAndLoad>().theObject;
		string name = o.name;
		p.Run("key S");
		// The colour is read after S, so it is the value the save holds; it then changes by more
		// than 0.1 in red over two seconds.
		Color saved = o.renderer.material.color;
		o.transform.position = new Vector3(5, 5, 5);
		p.Run("seconds 2");
		Assert.True(o.renderer.material.color.r > saved.r + 0.1f);

		p.Run("key L");
		p.Run("frames 1");
		// L puts the object back at the origin where it was saved and sets its colour to within
		// 0.021 of the saved red, with the name unchanged.
		Near(Vector3.zero, o.transform.position);
		Assert.InRange(o.renderer.material.color.r - saved.r, 0f, 0.021f);
		Assert.Equal(name, o.name);
	}

	[Fact]
	public void BPushesTheDoor()
	{
		Player p = Start.Samples();
		Rigidbody door = Find<OpenDoor>().rigidbody;
		p.Run("frames 5");
		// The door must be at rest before B, so the velocity checked next comes from the push
		// alone.
		Near(Vector3.zero, door.velocity);

		p.Run("key B");
		// The push sets a velocity of 10 along z at once, and after one second the door has moved
		// more than 9 units along z.
		Near(new Vector3(0, 0, 10), door.velocity);
		Assert.True(door.angularVelocity.magnitude > 0, "an off-centre push spins the door");
		p.Run("seconds 1");
		Assert.True(door.transform.position.z > 9f);
	}

	[Fact]
	public void TimerTicksThrowBalls()
	{
		Player p = Start.Samples();
		p.Run("seconds 3.5");
		GameObject[] ticks = Copies("TickBall");
		// By 3.5 s the timer has thrown three TickBall copies, each moving along z at between 10
		// and 19, and one PatternBall.
		Assert.Equal(3, ticks.Length);
		Assert.All(ticks, b => Assert.InRange(b.rigidbody.velocity.z, 10f, 19f));
		Assert.Single(Copies("PatternBall"));
		Assert.Contains("log: Timer tick", p.Run("screen"));

		p.Run("seconds 3");
		// At 6.5 s the timer has completed and thrown one CompleteBall; six seconds later no
		// TickBall is left.
		Assert.Single(Copies("CompleteBall"));
		p.Run("seconds 6");
		Assert.Empty(Copies("TickBall")); // each lasts 5 s and the timer has stopped
	}

	[Fact]
	public void AdCallsShowInTheLogLabel()
	{
		Player p = Start.Samples();
		Assert.DoesNotContain(GUI.Drawn, l => l.StartsWith("label: ") && l.Contains("ShowAd"));
		Assert.Equal("clicked ShowAd", p.Run("click ShowAd"));
		// A frame must pass before the label drawn by OnGUI shows the ad call.
		p.Run("frames 1");
		Assert.Contains(GUI.Drawn, l => l.StartsWith("label: ") && l.Contains("ShowAd"));
		Assert.Equal("clicked CloseAd", p.Run("click CloseAd"));
		p.Run("frames 1");
		Assert.Contains(GUI.Drawn, l => l.StartsWith("label: ") && l.Contains("CloseAd"));
	}

	[Fact]
	public void CentreSitsBetweenTheBallsAndTurnsWithThem()
	{
		Player p = Start.Samples();
		CentreAndPointMe c = Find<CentreAndPointMe>();
		// Facing a quarter turn round up from ball2→ball1: along +x it faces -z, along +z it faces +x.
		foreach (var (a, b, facing) in new[] {
			(new Vector3(2, 0, 0), new Vector3(-2, 0, 0), new Vector3(0, 0, -1)),
			(new Vector3(1, 0, 4), new Vector3(1, 0, 0), new Vector3(1, 0, 0)) })
		{
			c.ball1.position = a;
			c.ball2.position = b;
			p.Run("frames 1");
			// The first case puts ball1 at (2,0,0) and ball2 at (−2,0,0): the centre is (0,0,0)
			// and, with ball2→ball1 along +x, it faces −z. In the second case the centre is
			// (1,0,2) and it faces +x.
			Near((a + b) / 2, c.transform.position);
			Near(facing, c.transform.forward);
		}
	}

	[Fact]
	public void FreshStartDeletesAndCreates_ALoadDoesNot()
	{
		Player p = Start.Samples();
		GameObject o = Find<SaveAndLoad>().theObject;
		Assert.True(o.GetComponent<DeletedComponent>() == null);
		AdditionalData data = o.GetComponent<AdditionalDataStorage>().data;
		// On a fresh start the object has no DeletedComponent and Start has created its additional
		// data.
		Assert.True(data != null);

		o.AddComponent<DeletedComponent>(); // the checkpoint holds one, for the load to keep
		LevelSerializer.Checkpoint();
		LevelSerializer.Resume();
		p.Run("frames 1");
		// The object is looked up again after the load rather than reusing the earlier reference.
		o = Find<SaveAndLoad>().theObject;
		Assert.True(o.GetComponent<DeletedComponent>() != null);
		// After loading, the object keeps the DeletedComponent from the checkpoint, and its data
		// stays null because Start makes none during a load.
		Assert.True(o.GetComponent<AdditionalDataStorage>().data == null, "Start made additional data during a load");
	}
}
