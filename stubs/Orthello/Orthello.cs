// Stand-in for the Orthello 2D plug-in: sprites, the data chart elements (Refresh keeps what would
// be shown, Describe tells it) and OTTween, which moves a Transform property over game time.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class OTSprite : MonoBehaviour
{
	public Vector2 size;
	public Texture image;
	public Texture texture;

	public Vector2 position
	{
		get { return new Vector2(transform.position.x, transform.position.y); }
		set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
	}
}

[Serializable]
public class OTChartDataSettings
{
	public float dataMax, dataMin, dataDivisions;
}

public abstract class OTDataChartElement : MonoBehaviour
{
	public string title = "", subTitle = "";
	public float[] chartData = new float[0];
	public string[] chartItems = new string[0], chartSubItems = new string[0];
	public OTChartDataSettings dataSettings = new OTChartDataSettings();
	string shown;

	// chartData holds, for each item in turn, one value per sub-item.
	public void Refresh()
	{
		List<string> lines = new List<string> { GetType().Name + ": " + title + " / " + subTitle,
			"items: " + string.Join(" | ", chartItems), "range: " + dataSettings.dataMin + " - " + dataSettings.dataMax };
		int n = Math.Max(chartSubItems.Length, 1);
		for (int j = 0; j < n; j++)
		{
			List<string> v = new List<string>();
			for (int i = j; i < chartData.Length && i / n < chartItems.Length; i += n) v.Add(chartData[i].ToString());
			lines.Add((j < chartSubItems.Length ? chartSubItems[j] : "data") + ": " + string.Join(" ", v));
		}
		shown = string.Join("\n", lines);
	}

	public string Describe() { return shown; }
}

public class OTBarChartElement : OTDataChartElement { }

public class OTLineChartElement : OTDataChartElement { }

public class OTEase
{
	readonly Func<float, float> f;
	public OTEase(Func<float, float> f) { this.f = f; }
	public float Ease(float t) { return f(t); }
}

public static class OTEasing
{
	public static readonly OTEase CircInOut = new OTEase(t => t < 0.5f
		? (1f - MathF.Sqrt(1f - 4f * t * t)) / 2f
		: (MathF.Sqrt(1f - (2f - 2f * t) * (2f - 2f * t)) + 1f) / 2f);
}

public class OTTween
{
	readonly Component target;
	readonly float duration;
	readonly OTEase ease;

	public OTTween(Component target, float duration, OTEase ease) { this.target = target; this.duration = duration; this.ease = ease; }

	// Moves target's Vector3 property (e.g. "position") to value; a newer tween on the object replaces the older.
	public OTTween Tween(string property, Vector3 value)
	{
		OTTweenRunner r = target.gameObject.GetComponent<OTTweenRunner>();
		if (r == null) r = target.gameObject.AddComponent<OTTweenRunner>();
		r.target = target; r.prop = target.GetType().GetProperty(property);
		r.from = (Vector3)r.prop.GetValue(target); r.to = value; r.duration = duration; r.ease = ease; r.t = 0;
		return this;
	}
}

public class OTTweenRunner : MonoBehaviour
{
	internal Component target;
	internal PropertyInfo prop;
	internal Vector3 from, to;
	internal float duration, t;
	internal OTEase ease;

	void Update()
	{
		if (prop == null) return;
		t += Time.deltaTime;
		float p = duration > 0 ? Math.Min(t / duration, 1f) : 1f;
		prop.SetValue(target, from + (to - from) * (ease != null ? ease.Ease(p) : p));
		if (p >= 1f) prop = null;
	}
}
