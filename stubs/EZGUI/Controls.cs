// Stand-in for the EZ GUI plug-in: the tappable controls (buttons, state toggles, the scroll list)
// and EZInput.Tap, by which the player taps them as SPEC section 3 says.
using System.Collections.Generic;
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT { NO_CHANGE, TAP }
	public INPUT_EVENT evt;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public abstract class EZControl : MonoBehaviour
{
	public virtual string Describe() { return GetType().Name; }
}

// A control that takes taps: input delegates, then methodToInvoke on scriptWithMethodToInvoke.
public abstract class EZTapControl : EZControl
{
	public bool controlIsEnabled = true;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	EZInputDelegate inputDelegate;

	public void AddInputDelegate(EZInputDelegate del) { inputDelegate += del; }

	internal virtual bool InDisabledState { get { return false; } }

	internal virtual string Tap(int item)
	{
		POINTER_INFO ptr = new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.TAP };
		if (inputDelegate != null) inputDelegate(ref ptr);
		AfterDelegates();
		if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke)) Engine.Call(scriptWithMethodToInvoke, methodToInvoke);
		return null;
	}

	protected virtual void AfterDelegates() { }
}

public class UIButton : EZTapControl
{
	public enum State { base_, disabled }
	public State state;
	public float width;

	public void SetState(State s) { state = s; }
	internal override bool InDisabledState { get { return state == State.disabled; } }
	public override string Describe() { return GetType().Name + " " + state + (controlIsEnabled ? "" : " (control off)"); }
}

public class UIBtnChangePanel : UIButton { }

public class UIStateToggleBtn : EZTapControl
{
	public string[] stateNames = new string[0];
	public int StateNum;

	public string StateName { get { return StateNum < stateNames.Length ? stateNames[StateNum] : ""; } }
	public void SetState(int s) { StateNum = s; }
	// The delegates saw the state shown before the tap; now the next one shows.
	protected override void AfterDelegates() { if (stateNames.Length > 0) StateNum = (StateNum + 1) % stateNames.Length; }
	public override string Describe() { return "UIStateToggleBtn " + StateName + (controlIsEnabled ? "" : " (control off)"); }
}

public interface IUIListObject
{
	object Data { get; set; }
	string Text { get; set; }
}

public class UIListItem : IUIListObject
{
	public object Data { get; set; }
	public string Text { get; set; }
}

public class UIScrollList : EZTapControl
{
	List<UIListItem> items = new List<UIListItem>();

	public IUIListObject SelectedItem { get; private set; }

	public void ClearList(bool destroy) { items.Clear(); SelectedItem = null; }

	// The item prefab is not used: an item is only its text and Data.
	public IUIListObject CreateItem(GameObject prefab, string text)
	{
		UIListItem it = new UIListItem { Text = text };
		items.Add(it);
		return it;
	}

	internal override string Tap(int item)
	{
		if (item < 0 || item >= items.Count) return "no such item";
		SelectedItem = items[item];
		return base.Tap(item);
	}

	public override string Describe()
	{
		List<string> t = new List<string>();
		foreach (UIListItem it in items) t.Add(it == SelectedItem ? "[" + it.Text + "]" : it.Text);
		return "UIScrollList " + items.Count + " items: " + string.Join(" | ", t);
	}
}

public static class EZInput
{
	// Taps the first tappable EZ control on go; null when the tap reached it, else why not.
	public static string Tap(GameObject go, int item = -1)
	{
		EZTapControl c = go == null ? null : go.GetComponent<EZTapControl>();
		if (c == null) return "no control";
		if (!go.activeInHierarchy) return "not active";
		Collider col = go.GetComponent<Collider>();
		if (!c.enabled || !c.controlIsEnabled || c.InDisabledState || (col != null && !col.enabled)) return "disabled";
		return c.Tap(item);
	}
}
