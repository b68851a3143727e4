using UnityEngine;

//델리게이트
public class study : MonoBehaviour {

	//객체를 참조하는 변수 생성
	delegate int myd(int a, int b);

	delegate void EventHandler(string msg);

	// Use this for initialization
	void Start () {		
		//자신의 나이와 이름 정보를 가진 클래스를 만들고 생일 정보로 나이를 알려주는 기능을 만들어보자.
		BirthdayInfo birth = new BirthdayInfo 
			{ Name = "tester", Birthday = new System.DateTime(1978, 11, 23) };

	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// One delegate bound first to an instance method, then to a static one; prints 7, then 2.
	/// </summary>
	private void DoDel(){

		//메소드 그룹
		Calc c = new Calc ();
		myd d = c.Plus;
		Debug.Log(d(3, 4));//7이 출력

		d = Calc.Minus;		
		Debug.Log(d(7, 5));//2가 출력

	}

	//event handler
	public static void MyHandler(string msg) { //이러한 구조가 메소드라는것 처럼 보이지만
		Debug.Log(msg); // 실제로는 event handler라는 메소드
	}

	//delegate to eventhandler
	static void DoDel2(){

		myNotifier mi = new myNotifier(); //실제 이벤트를 호출 object

		mi.SomethingHappened += new EventHandler(MyHandler); //event에 함수추가!!
		// Calls DoSomething for 1 to 29.
		for (int i = 1; i < 30; i++) {
			mi.DoSomething(i);
		}
	}

	//press number list(3의배수) count
	class myNotifier{
		public event EventHandler SomethingHappened; //선언문 하나를 이벤트로!!

		/// <summary>
		/// Raises the event when the last digit is 3, 6 or 9: for 1 to 29 that is 3, 6, 9, 13, 16,
		/// 19, 23, 26, 29.
		/// </summary>
		public void DoSomething(int number){
			int v = number % 10;
			if(v != 0 && v % 3 == 0){
				SomethingHappened(string.Format("{0} : pair", number));
			}
		}
	}

	class Calc {		
		public int Plus(int a, int b){
			return a+b;
		}

		public static int Minus(int a, int b)
		{
			return a-b;
		}
	}
}

public class BirthdayInfo {
	public string Name { get; set; }
	public System.DateTime Birthday { get; set; }
	
	public int Age {
		// Whole years since Birthday: 9 years 11 months gives 9.
		get { System.DateTime now = System.DateTime.Now; int age = now.Year - Birthday.Year; return Birthday.AddYears(age) > now ? age - 1 : age;}
	}
}
