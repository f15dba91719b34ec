// Plays the Unity player's part.
using UnityEngine;

// Loading level 1 clears every object not marked keep; then each piece is built on its own
// GameObject.
Scene s = new Scene(1);
// 1.2 s is 60 frames of 0.02 s, long enough for the blocks' timed setup (the block test sees it
// finished after 0.6 s).
Application.Run(1.2f);
s.player.transform.position = new Vector3(0, 1, 3);
// The player stands at z 3 and is not ragdolled, the case the trap test pays 25 for.
s.Leave(s.trap);
s.Touch(s.checkPoint, s.player);
s.Touch(s.platform, s.player);
Application.Run(.02f);
// The stub Animator's GetFloat throws for an unset name, so this depends on "speed" having been
// set during the earlier run.
Debug.Log($"animation speed {s.animated.anim.GetFloat("speed")}, money {s.game.money}, timer {s.game.trackTimer}, label {s.game.uiManager.moneyText.text}, checkpoint {s.player.lastCheckPoint.position}, velocity {s.player.GetComponent<Rigidbody>().velocity}, camera {s.cam.transform.position}");
s.ads.ShowAdsWithDelay(2);
// 2.1 s is 105 frames, past the 2 s delay.
Application.Run(2.1f);
s.button.OnClick();
Application.Run(2);
float[] tone = new float[8];
// The offset 48 goes to the clip's position callback first; the read callback then fills all 8
// slots.
s.tone.GetComponent<AudioSource>().clip.GetData(tone, 48);
Debug.Log($"menu money {s.menu.money}, paused {Time.timeScale == 0}, tone {string.Join(" ", tone)}");

public class Scene {
	public GameController game;
	public PlayerController player;
	public BlockInfo trap, checkPoint, animated;
	public BounsesPlatforms platform;
	public CameraMove cam;
	public GBNHZshow ads;
	public MenuController menu;
	public GBNHZbtnReward button;
	public ExampleClass tone;

	/// <summary>
	/// SetActive runs before AddComponent, so a component on an inactive object gets no Awake or
	/// OnEnable when attached.
	/// </summary>
	static T Make<T>(bool active = true) where T : Component, new() {
		GameObject g = new GameObject();
		g.SetActive(active);
		return g.AddComponent<T>();
	}

	static BlockInfo Block() {
		// The MeshRenderer exists before BlockInfo is attached; width and the two materials are
		// assigned only after BlockInfo's Awake.
		BlockInfo b = Make<MeshRenderer>().gameObject.AddComponent<BlockInfo>();
		b.width = 4;
		b.blockMaterials = new Material[] { new(), new() };
		return b;
	}

	public void Leave(Component trigger) => trigger.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
	public void Touch(Component block, Component by) => block.gameObject.SendMessage("OnCollisionEnter", new Collision(by.gameObject));

	public Scene(int level) {
		// Must come first: loading removes every object not marked keep, so anything built earlier
		// would be lost.
		Application.LoadLevel(level);
		// Made first, so its Awake sets GameController.Instance before any later component is
		// attached.
		game = Make<GameController>();
		game.wipeoutBlocks = new[] { new WipeoutBlock { speedTraps = 1.5f } };
		game.uiManager = Make<UIManager>();
		game.uiManager.moneyText = Make<UnityEngine.UI.Text>();
		player = Make<PlayerController>();
		GameObject p = player.gameObject;
		p.tag = "Player";
		player.rHelper = p.AddComponent<RagdollHelper>();
		// Leave sends this Collider, and the tests read this Rigidbody's velocity.
		p.AddComponent<Rigidbody>();
		p.AddComponent<Collider>();
		trap = Block();
		trap.isTrap = true;
		trap.trapReward = 25;
		checkPoint = Block();
		checkPoint.isCheckPoint = true;
		animated = Block();
		animated.haveAnimation = true;
		animated.anim = animated.gameObject.AddComponent<Animator>();
		animated.delay = 5;
		platform = Make<BounsesPlatforms>();
		cam = Make<CameraMove>();
		cam.target = p.transform;
		ads = Make<GBNHZshow>();
		ads.timeAds = true;
		// Kept inactive, so it gets no Start or Update until it is activated.
		ads.adsWithDelay = Make<AdsWithDelay>(false).gameObject;
		menu = Make<MenuController>();
		button = Make<GBNHZbtnReward>();
		// The template stays inactive and never runs; OnClick works on clones of it.
		button.rewardPrefab = Make<GBNHZshowReward>(false).gameObject;
		tone = Make<ExampleClass>();
	}
}
