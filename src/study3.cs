using UnityEngine;

//델리게이트
public class study3 : MonoBehaviour
{
	public delegate void Window(int windowID);//창을 닫거나 여는 역할

	//반응 위해!! 이벤트로 추가
	public class MyNotifier2 //실제 이벤트를 호출당하는 오브젝트
	{
		public static event Window Something;//두 창의 클래스에서

		public void DoSome(){
			Debug.Log ("DS called");
		}
	}

	GUI.WindowFunction windows;
	/// <summary>
	/// Sized as fractions of the screen once, at Start (the engine allows no screen query in a field
	/// initializer); later resizes do not change them.
	/// </summary>
	private Rect popWinRect1;
	private Rect popupWinRect;

	public bool open1 = false;
	public bool open2 = false;

	// Use this for initialization
	void Start () {
		popWinRect1 = new Rect (Screen.width*0.02f, Screen.height*0.3f, Screen.width*0.8f, Screen.height*0.5f);  
		popupWinRect = new Rect (Screen.width*0.3f, Screen.height*0.35f, Screen.width*0.4f, Screen.height*0.4f);
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown("a")){
		}
	
	}

	public static void MyHandler(){
		Debug.Log ("window opened");
	}

	void OnGUI()
	{
		if (open1) 
		{
			// GUI.Window returns the moved rect, so storing it keeps a dragged window in place;
			// IDs 1 and 2 must differ.
			popWinRect1 = GUI.Window (1, popWinRect1, OrderWin, string.Empty);
		}
		if (open2) 
		{
			popupWinRect = GUI.Window (2, popupWinRect, PopupWin, string.Empty);
		}		
	}	
	
	//order window function
	void OrderWin(int windowID)
	{
		
	}

	void PopupWin(int windowID)
	{

	}

}
