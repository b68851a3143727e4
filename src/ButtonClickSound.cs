using UnityEngine;

public class ButtonClickSound : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Needs a UIBtnChangePanel on this object; it only adds a tap sound.
		GetComponent<UIBtnChangePanel>().AddInputDelegate(Sound);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Sound(ref POINTER_INFO point)
	{
		if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
			SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect);

	}
}
