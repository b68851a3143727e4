// Stand-in for the ORTimer plug-in: a component that ticks every `interval` seconds of game time and
// tells its object by SendMessage (OnTimerTick, OnTimerPatternComplete, OnTimerComplete).
using UnityEngine;

public class ORTimer : MonoBehaviour
{
	public float interval = 1f;
	public int repeats = 1;   // ticks in a pattern
	public int patterns = 1;  // patterns before the timer completes (0: never)
	public int currentCount;  // ticks so far
	float elapsed;

	void Update()
	{
		elapsed += Time.deltaTime;
		while (enabled && interval > 0 && elapsed >= interval)
		{
			elapsed -= interval;
			currentCount++;
			gameObject.SendMessage("OnTimerTick", this);
			if (repeats <= 0 || currentCount % repeats != 0) continue;
			gameObject.SendMessage("OnTimerPatternComplete", this);
			if (currentCount / repeats != patterns) continue;
			gameObject.SendMessage("OnTimerComplete", this);
			enabled = false;
		}
	}
}
