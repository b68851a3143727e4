using UnityEngine;
using static SceneKit;

/// <summary>
/// Scene "samples": the host's part of loading the sample components of src/ (a scene file is not
/// written), each on objects that give it what it reads.
/// </summary>
public static class SamplesScene
{
	public static void Build()
	{
		// Prefabs sit under an inactive holder: out of play, while their copies (made at the root) are active.
		GameObject prefabs = Obj("Prefabs");
		prefabs.SetActive(false);
		Transform sphere = Prefab("SpherePrefab", prefabs);
		GameObject tick = Prefab("TickBall", prefabs).gameObject, pattern = Prefab("PatternBall", prefabs).gameObject, complete = Prefab("CompleteBall", prefabs).gameObject;

		// Serializer samples: S stores SavedObject, L loads it back.
		GameObject colorMe = Obj("ColorMe");
		colorMe.AddComponent<UniqueIdentifier>();
		colorMe.AddComponent<Renderer>();
		colorMe.AddComponent<ColorMe>();

		GameObject saved = Obj("SavedObject");
		saved.AddComponent<UniqueIdentifier>().Id = "SavedObject"; // a scene file keeps the Id
		saved.AddComponent<Renderer>();
		saved.AddComponent<RenameObject>();
		saved.AddComponent<ChangeColor>();
		KeepAReference keep = saved.AddComponent<KeepAReference>();
		keep.createTextureTest = saved.AddComponent<CreateTexture>();
		keep.reference = colorMe;
		saved.AddComponent<IsDeserializing>();
		saved.AddComponent<AdditionalDataStorage>();
		saved.AddComponent<DeletedComponent>();
		saved.AddComponent<DeleteComponent>();
		Add<SaveAndLoad>("SaveAndLoad").theObject = saved;

		// The centre follows the two balls; Ball1 drifts so that it turns.
		CentreAndPointMe centre = Add<CentreAndPointMe>("Centre");
		centre.ball1 = Obj("Ball1").transform;
		centre.ball2 = Obj("Ball2").transform;
		centre.ball1.position = new Vector3(2, 0, 0);
		centre.ball2.position = new Vector3(-2, 0, 0);
		centre.ball1.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 1);

		GameObject cube = Obj("ForceCube");
		cube.AddComponent<Rigidbody>();
		Obj("ForceCubeChild", cube);
		cube.AddComponent<AddSomeForce>();
		Obj("Door").AddComponent<Rigidbody>().gameObject.AddComponent<OpenDoor>();
		Add<CreateChildSphere>("ChildSphereMaker").prefab = sphere;
		Add<ArrayOfPrefabs>("ArrayOfPrefabs").prefabs = new[] { sphere, tick.transform, pattern.transform, complete.transform };

		// Timer sample: each tick throws a ball.
		GameObject timer = Obj("Timer");
		Listener listener = timer.AddComponent<Listener>();
		listener.TickBall = tick;
		listener.PatternBall = pattern;
		listener.CompleteBall = complete;
		ORTimer t = timer.AddComponent<ORTimer>();
		t.interval = 1;
		t.repeats = 3;
		t.patterns = 2;

		Add<testGUI>("testGUI");
		Add<study>("study");
		Add<study3>("study3");
		Add<MainGUI>("MainGUI");
		Add<MarketReport>("MarketReport");
		Add<BookStore>("BookStore");
		Add<EventManager>("EventManager");
		Add<LangScript>("LangScript");
		Add<DontDestroy>("DontDestroy");
		Add<ScoreManager>("ScoreManager");

		FillDefaults();
	}

	static Transform Prefab(string name, GameObject holder)
	{
		GameObject go = Obj(name, holder);
		go.AddComponent<Renderer>();
		go.AddComponent<Rigidbody>();
		return go.transform;
	}
}
