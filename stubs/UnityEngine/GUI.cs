// Stand-in for the Unity engine: IMGUI (GUI, GUILayout, GUIStyle, GUISkin). Nothing is drawn: each
// OnGUI pass records what it would draw in GUI.Drawn, and the player's pending click or select is
// answered by the matching button or selection-grid cell.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class GUI
	{
		public delegate void WindowFunction(int id);
		public static bool enabled = true;
		public static int depth;
		static GUISkin s;
		static readonly GUISkin standard = new GUISkin();
		public static GUISkin skin { get { return s ?? standard; } set { s = value; } }

		// Lines of the last completed OnGUI pass, and whether that pass found the pending click / select.
		public static List<string> Drawn = new List<string>();
		public static bool LastClickMatched, LastSelectMatched;

		static List<string> cur = new List<string>(), buttons = new List<string>(), lastButtons = new List<string>(),
			cells = new List<string>(), lastCells = new List<string>();
		static string click, select, target, cell;
		static int clickN, targetN, seen;
		static bool fuzzyClick, fuzzySelect, clicked, selected;

		public static void PendingClick(string text, int n = 1) { click = text; clickN = n; }
		public static void PendingSelect(string text) { select = text; }

		// The pending text is resolved against the last pass: exact text first, else the first text
		// containing it (N-th such button); with no such control there, it is matched in this pass.
		internal static void BeginPass()
		{
			cur = new List<string>(); buttons = new List<string>(); cells = new List<string>();
			seen = 0; clicked = selected = false;
			if (click != null)
			{
				int i = Nth(lastButtons, x => x == click, clickN);
				if (i < 0) i = Nth(lastButtons, x => x.Contains(click), clickN);
				fuzzyClick = i < 0;
				target = i < 0 ? click : lastButtons[i];
				targetN = i < 0 ? clickN : lastButtons.Take(i + 1).Count(x => x == target);
			}
			if (select != null)
			{
				cell = lastCells.FirstOrDefault(x => x == select) ?? lastCells.FirstOrDefault(x => x.Contains(select));
				fuzzySelect = cell == null;
				cell = cell ?? select;
			}
		}

		internal static void EndPass()
		{
			Drawn = cur; lastButtons = buttons; lastCells = cells;
			LastClickMatched = clicked; LastSelectMatched = selected;
			click = select = null;
		}

		internal static void Clear()
		{
			Drawn = new List<string>(); lastButtons = new List<string>(); lastCells = new List<string>();
			click = select = null; LastClickMatched = LastSelectMatched = false;
			enabled = true; s = null; depth = 0;
		}

		static int Nth(List<string> l, Func<string, bool> f, int n)
		{
			for (int i = 0; i < l.Count; i++) if (f(l[i]) && --n == 0) return i;
			return -1;
		}

		internal static void Record(string line) { cur.Add(line); }

		// A disabled button is recorded as such and never returns true.
		internal static bool Press(string text)
		{
			text = text ?? "";
			buttons.Add(text);
			Record("button: " + text + (enabled ? "" : " [disabled]"));
			// Only the targetN-th matching button of the pass answers the pending click; seen
			// counts the matches, so the later ones return false.
			if (click == null || seen >= targetN || !(fuzzyClick ? text.Contains(target) : text == target) || ++seen < targetN) return false;
			return clicked = enabled;
		}

		internal static int Grid(int selectedIndex, string[] texts)
		{
			texts = texts.Select(x => x ?? "").ToArray(); // a null cell shows empty, as in Unity
			if (select != null && !selected && enabled)
			{
				int i = Array.IndexOf(texts, cell);
				if (i < 0 && fuzzySelect) i = Array.FindIndex(texts, x => x.Contains(cell));
				if (i >= 0) { selectedIndex = i; selected = true; }
			}
			cells.AddRange(texts);
			Record("grid: " + string.Join(" | ", texts.Select((x, i) => i == selectedIndex ? "[" + x + "]" : x)) + (enabled ? "" : " [disabled]"));
			return selectedIndex;
		}

		internal static void Texture(Texture image) { if (image != null) Record("texture: " + image.name); }

		public static void Label(Rect position, string text) { Record("label: " + text); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label: " + text); }
		public static void Label(Rect position, Texture image) { Texture(image); }
		public static void Box(Rect position, string text) { Record("box: " + text); }
		public static bool Button(Rect position, string text) { return Press(text); }
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) { return Grid(selected, texts); }
		/// <summary>
		/// Unlike Unity, which calls the window function later in the frame and returns the rect as
		/// the user dragged it, this stub calls func at once and returns clientRect unchanged.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("window: " + text);
			func(id);
			return clientRect;
		}
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
	}

	public sealed class GUILayoutOption { }

	// Layout calls record nothing; the controls record as GUI's do.
	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Record("label: " + text); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Record("label: " + text); }
		public static void Label(Texture image, params GUILayoutOption[] options) { GUI.Texture(image); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Press(text); }
		public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) { return GUI.Grid(selected, texts); }
		/// <summary>
		/// Width and Height ignore their argument in this stub, while Unity's options carry the
		/// size into layout.
		/// </summary>
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		/// <summary>
		/// Nothing scrolls in this stub, so the position comes back unchanged; Unity returns it as
		/// the user scrolled.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : ScriptableObject
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle();
	}
}
