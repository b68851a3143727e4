/*
 * Keeps a log of system messages as two parallel lists, text and msgType, with the newest entry at
 * index 0, and draws them with IMGUI over the upper part of the screen. SystemMsg is static and
 * goes through Instance, which creates a MsgWindow object when none has registered. When the lists
 * grow past maxMsg, the oldest entry is removed from both, so they stay the same length.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The system message log: newest line first, the last maxMsg (20) kept, each drawn in its
/// type's colour.
/// </summary>
public class MsgWindow : MonoBehaviour {

	private static MsgWindow instance;

	public int maxMsg = 20;
	public List<string> msgList = new List<string>();
	public List<msgType> typeList = new List<msgType>();

	// Label colour per msgType, in the enum's order.
	private string[] typeColor = {"#5D00FF", "#0000FF", "#FF0000", "#000000", "#03A652", "#FF6600"};

	void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
		else if(instance != this)
		{
			Destroy(gameObject);
		}
	}

	public static MsgWindow Instance()
	{
		if(instance==null)
		{
			GameObject go=new GameObject("MsgWindow");
			go.AddComponent<MsgWindow>();
		}
		return instance;
	}

	public static void SystemMsg(string msg, msgType type)
	{
		MsgWindow w=Instance();
		w.msgList.Insert(0,msg);
		w.typeList.Insert(0,type);
		if(w.msgList.Count>w.maxMsg)
		{
			w.msgList.RemoveAt(w.maxMsg);
			w.typeList.RemoveAt(w.maxMsg);
		}
	}

	public void ClearMsg()
	{
		msgList.Clear();
		typeList.Clear();
	}

	void OnGUI()
	{
		if(msgList.Count==0)
			return;
		GUILayout.BeginArea(new Rect(Screen.width*0.05f, Screen.height*0.1f, Screen.width*0.9f, Screen.height*0.3f));
		for(int i=0;i<msgList.Count;i++)
		{
			// The colour is indexed by (int)msgType, so order (4) uses the fifth colour.
			GUILayout.Label("<color="+typeColor[(int)typeList[i]]+">"+msgList[i]+"</color>");
		}
		GUILayout.EndArea();
	}
}

public enum msgType { events, news, accounting, etc, order, staff }
