/*
 * Drives the game scripts through the stub engine: xUnit builds a fresh class instance per test,
 * so the field initializer gives each test its own Scene, then the test runs frames with
 * Application.Run, fires collisions with Leave and Touch, and asserts on component state. Static
 * state such as Time.timeScale, AudioListener.volume, PlayerPrefs and the console writer is not
 * reset between tests.
 */
using Heyzap;
using UnityEngine;
using Xunit;

public class GameTests {
	Scene s = new Scene(0);

	/// <summary>
	/// Sets the ragdoll state and depth, then fires the trap's exit message with the player's
	/// collider.
	/// </summary>
	void PassTrapAt(float z, bool ragdolled) {
		s.player.rHelper.ragdolled = ragdolled;
		s.player.transform.position = new Vector3(0, 0, z);
		s.Leave(s.trap);
	}

	[Fact]
	public void PassedTrapPaysOnce() {
		// One frame, so the components run Start first.
		Application.Run(.02f);
		PassTrapAt(3, true);
		PassTrapAt(1, false);
		Assert.Equal(0, s.game.money);
		PassTrapAt(3, false);
		// Only the standing pass at z 3 pays: the timer becomes 5, money 25, and the label "+25".
		Assert.Equal((5f, 25, "+25"), (s.game.trackTimer, s.game.money, s.game.uiManager.moneyText.text));
		// The stub's Destroy removes the component at once, so this can be checked right away.
		Assert.Null(s.trap.GetComponent<BoxCollider>());
	}

	[Fact]
	public void CheckpointIsRecordedWhenStanding() {
		s.player.rHelper.ragdolled = true;
		s.Touch(s.checkPoint, s.player);
		Assert.Null(s.player.lastCheckPoint);
		s.player.rHelper.ragdolled = false;
		s.Touch(s.checkPoint, s.player);
		Assert.Same(s.checkPoint.transform, s.player.lastCheckPoint);
	}

	[Fact]
	public void BlockSetUp() {
		// Replaces the field's scene; loading level 1 clears its objects.
		s = new Scene(1);
		// 0.4 s is 20 frames: the speed is set to the wipeout block's 1.5 while the animator is
		// still disabled.
		Application.Run(.4f);
		Assert.Contains(s.trap.GetComponent<MeshRenderer>().material, s.trap.blockMaterials);
		Assert.Equal((1.5f, false), (s.animated.anim.GetFloat("speed"), s.animated.anim.enabled));
		Application.Run(.2f);
		BoxCollider box = s.trap.GetComponent<BoxCollider>();
		// After 30 frames the animator is on and the trap has a trigger box 16 high and 4 deep,
		// where 4 matches the block width.
		Assert.Equal((true, true, new Vector3(1, 16, 4)), (s.animated.anim.enabled, box.isTrigger, box.size));
	}

	[Fact]
	public void BouncePlatformPushesThePlayerUp() {
		s.Touch(s.platform, s.player);
		Assert.InRange(s.player.GetComponent<Rigidbody>().velocity.y, 2, 6);
	}

	[Fact]
	public void CameraFollowsThePlayer() {
		s.player.transform.position = new Vector3(3, 1, 8);
		Application.Run(.02f);
		Assert.Equal(new Vector3(0, 3, 7), s.cam.transform.position);
	}

	[Fact]
	public void ToneIsA440HzSquareWave() {
		Application.Run(.02f);
		float[] data = new float[52];
		s.tone.GetComponent<AudioSource>().clip.GetData(data, 0);
		// The sign flips between samples 50 and 51.
		Assert.Equal((1f, 1f, -1f), (data[0], data[50], data[51]));
	}

	[Fact]
	public void TimedAdGivesTheGameBack() {
		// With timeScale 0 the stub's deltaTime is 0, so scaled waits do not advance; 1.1 s is 55
		// frames.
		Time.timeScale = 0;
		AudioListener.volume = .5f;
		Application.Run(1.1f);
		Assert.Equal((0f, 1f), (Time.timeScale, AudioListener.volume));
		Time.timeScale = 1;
		AudioListener.volume = .5f;
		// With time already running, one frame after resetting t must still restore the volume.
		s.ads.t = 0;
		Application.Run(.02f);
		Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
	}

	[Fact]
	public void DelayedAdShowsAfterItsDelay() {
		s.ads.timeAds = false;
		s.ads.ShowAdsWithDelay(2);
		Application.Run(2.02f);
		// 2.02 s is 101 frames.
		Assert.Equal(120, s.ads.t);
		Assert.Null(Object.FindObjectOfType<AdsWithDelay>());
	}

	[Fact]
	public void RewardedAdPaysTheMenu() {
		System.IO.StringWriter log = new();
		// Debug.Log writes to the console, so redirecting it captures the reward message.
		System.Console.SetOut(log);
		s.button.OnClick();
		Application.Run(2);
		// Fires the static listener's "hide" by hand, the same event the stub's Show fires.
		HZIncentivizedAd.listener("hide", "");
		Assert.Equal((100, 100, false), (s.menu.money, PlayerPrefs.GetInt("money"), s.button.isLoading));
		Assert.Contains("Reward Type 0", log.ToString());
	}
}
