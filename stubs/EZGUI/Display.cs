// Stand-in for the EZ GUI plug-in: the controls that only show something (texts, bars, sprites,
// panels) and Shake.Do. Nothing is drawn; Describe() tells the player what would show.
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class SpriteText : EZControl
{
	public string Text = "";
	// "[#RRGGBB]" colour tags are shown as colour, not text.
	public override string Describe() { return "SpriteText " + Regex.Replace(Text ?? "", @"\[#[0-9A-Fa-f]{6}\]", ""); }
}

public class UIProgressBar : EZControl
{
	public float Value;
	public override string Describe() { return "UIProgressBar " + Value.ToString("0.00"); }
}

public class SimpleSprite : EZControl
{
	public Texture texture;
	public void SetTexture(Texture t) { texture = t; }
	public override string Describe() { return "SimpleSprite " + (texture != null ? texture.name : "-"); }
}

public class UIPanelManager
{
	public enum SHOW_MODE { BringInForward, DismissBack, SHOW_UP }
}

public class UIPanel : EZControl
{
	public void StartTransition(UIPanelManager.SHOW_MODE mode)
	{
		gameObject.SetActive(!mode.ToString().StartsWith("Dismiss"));
	}
}

public static class Shake
{
	// Shakes obj's position by magnitude, oscillations times over duration seconds of game time
	// (after delay), then puts it back where it was.
	public static void Do(GameObject obj, Vector3 magnitude, float oscillations, float duration, float delay, Action startDelegate, Action endDelegate)
	{
		EZShaker s = obj.GetComponent<EZShaker>();
		if (s == null) s = obj.AddComponent<EZShaker>();
		if (!s.running) s.start = obj.transform.position;
		s.running = true;
		s.magnitude = magnitude; s.oscillations = oscillations; s.duration = duration; s.delay = delay; s.t = 0;
		s.startDelegate = startDelegate; s.endDelegate = endDelegate;
	}
}

public class EZShaker : MonoBehaviour
{
	internal bool running;
	internal Vector3 start, magnitude;
	internal float oscillations, duration, delay, t;
	internal Action startDelegate, endDelegate;

	void Update()
	{
		if (!running) return;
		float before = t - delay;
		t += Time.deltaTime;
		float p = t - delay;
		if (p < 0) return;
		if (before < 0 && startDelegate != null) startDelegate();
		if (p >= duration)
		{
			transform.position = start;
			running = false;
			if (endDelegate != null) endDelegate();
			return;
		}
		transform.position = start + magnitude * MathF.Sin(p / duration * oscillations * 2f * MathF.PI);
	}
}
