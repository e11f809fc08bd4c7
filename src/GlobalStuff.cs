/*
 * Holds the game's shared state behind a static instance, which the first Awake claims. Awake
 * seeds the Perlin offset used by the spawners and zeroes the chunk list. Start then resets the
 * run state. Other code reads and writes the skier references, the status strings and the counters
 * directly, and starts a game through GameStartedEvent.
 */
using UnityEngine;

public class GlobalStuff : MonoBehaviour {
	
	public delegate void VoidDelegate();
	public static event VoidDelegate GameStarted;
	
	//Singleton
	public static GlobalStuff instance = null;
	
	public GameObject mainCamera;
	public GameObject skier;
	public Transform skierTransform;
	public SkierPhysicsProperties skierPhysicsProperties;
	public SkierProperties skierProperties;
	public SkierTouch skierTouch;
	public CityNamesGenerator cityNamesGenerator;
	
	public int currentWeaponID = -1;
	
	public bool usedSecondChance;
	public bool busted;
	
	public float wind;
	/// <summary>
	/// This is a list of recent chunk coordinates, newest first. Its length comes from the
	/// inspector.
	/// </summary>
	public Vector3[] chunkCoord;
	public Vector2 randomSeedVector2;
	
	public PointInFrustumPlanes pointInFrustrumPlanesOut;
	public PointInFrustumPlanes pointInFrustrumPlanesIn;
	
	//SOUNDS
	public AudioClip ultraDynamiteClip;
	public AudioClip bought;
	public AudioClip select;
	
	//status
	public string gameStatus = "intro";
	public string gameSubStatus = string.Empty;
	
	//ACHIEVEMENT COUNTERS
	public int animalChoke = 0;
	public int deerChoke = 0;
	public int treeChoke = 0;
	public int horseChoke = 0;
	public int tentCounter = 0;
	public int houseCounter = 0;
	public int iceCounter = 0;
	//end
	
	public static int MetersToCoins(float meters)
	{
		// The coin formula grows quadratically, and the cast truncates. For example, 500 m gives
		// 40 + 37.5 = 77.5, which becomes 77 coins.
		return (int)(meters * 0.08f + Mathf.Pow(meters, 2) * 0.00015f);
	}

	public static void GameStartedEvent()
	{
		// The null check covers the case of no subscribers, which would otherwise throw.
		if(GameStarted != null)
			GameStarted();
	}
	
	void Start()
	{
		ResetGame();
	}
	
	void ResetGame()
	{
		skier.rigidbody.isKinematic = true;
		busted = false;
		gameStatus = "intro";
		wind = 0f;
		for(int i = 0; i < chunkCoord.Length; ++i)
		{
			chunkCoord[i] = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Returns false for a coordinate already in the list. Otherwise it shifts every entry down one
	/// slot, dropping the oldest, and puts the new coordinate first. Because the list starts
	/// zeroed, adding Vector3.zero is rejected until the zeros have been pushed out.
	/// </summary>
	public bool AddChunkCoordinate(Vector3 newCoord)
	{
		for(int i = 0; i < chunkCoord.Length; ++i)
		{
			if(chunkCoord[i] == newCoord)
			{
				return false;
			}
		}
		for(int i = chunkCoord.Length - 1; i > 0; --i)
		{
			chunkCoord[i] = chunkCoord[i - 1]; 
		}
		chunkCoord[0] = newCoord;
		return true;
	}
	
	void Awake()
	{
		// The large random offset makes each game sample a different region of the noise.
		randomSeedVector2 = new Vector2(RandomExt.RandomFloatBetween(100f,100000f), RandomExt.RandomFloatBetween(100f,100000f));
		for(int i = 0; i < chunkCoord.Length; ++i)
		{
			chunkCoord[i] = Vector3.zero;
		}
		
		if(instance == null)
			instance = this;
	}
}
