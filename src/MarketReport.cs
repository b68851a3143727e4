/*
 * Keeps one MarketReport per scene, reachable through a static accessor, and holds report text
 * arrays for the domestic and foreign cases that ShowReport selects between by type key.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarketReport : MonoBehaviour {
	private static MarketReport instance;

	public string[] domeRepoS1;
	public string[] domeRepoS2;
	public string[] domeRepoS3;
	public string[] foreignRepoS1;
	private static Dictionary<string, int> av;

	void Awake() {
		// A later copy destroys its whole GameObject, so the first one to wake stays the instance.
		if( instance != null && instance != this ) {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}
	}

	/// <summary>
	/// Returns null until an instance has run Awake.
	/// </summary>
	public static MarketReport Instance() {
		return instance;
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ShowReport( string type ) {
		switch( type ) {
		case "domesticS1":
			break;
		case "foreignS1":
			break;
		case "domesticS2":
			break;
		case "domesticS3":
			break;
		default:
			break;
		}
	}

	void OnGUI () {
	}
}
