using UnityEngine;

/// <summary>
/// Handlers are private and never called here, so they run only when invoked by name; renaming one
/// stops it firing. Integer Random.Range gives speeds 10 to 19, never 20.
/// </summary>
public class Listener : MonoBehaviour
{

	//Prefabs for the different balls
	public GameObject TickBall;
	/// <summary>
	/// Like TickBall, these prefabs need a Rigidbody, since ThrowBall sets its velocity.
	/// </summary>
	public GameObject PatternBall;
	public GameObject CompleteBall;

	//Helper function to throw a ball
	void ThrowBall (GameObject ball)
	{
		//Spawn it at the position and rotation of this listener
		GameObject _ball = (GameObject)Instantiate (ball, transform.position, transform.rotation);

		//Destroy the ball after 5 seconds
		DestroyObject (_ball, 5f);

		//Calculate the velocity of the ball
		Vector3 vel = transform.forward * Random.Range (10, 20);

		//Move it a bit to spread out the balls
		_ball.transform.position += Random.onUnitSphere;

		//Apply the velocity of the ball
		_ball.rigidbody.velocity = vel;
	}

	//Get a message from the timer when a new count is added.
	void OnTimerTick (ORTimer timer)
	{
		//Do debug print
		print ("Timer tick " + timer.currentCount);

		//Throw the 'tick' ball
		ThrowBall (TickBall);

	}

	//Get a message from the timer when all repeats are complete.
	void OnTimerPatternComplete (ORTimer timer)
	{
		//Do debug print
		print ("Pattern complete: " + timer.currentCount);

		//Throw the 'pattern' ball
		ThrowBall (PatternBall);
	}

	//Get a message from the timer when everything is complete
	void OnTimerComplete (ORTimer timer)
	{
		//Do debug print
		print ("Timer complete");

		//Throw the 'complete' ball
		ThrowBall (CompleteBall);
	}
}
