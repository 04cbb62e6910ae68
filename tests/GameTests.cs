/*
 * Plays the game through Host.Start and Host.Move, the same path the console input takes, and
 * checks the state through the managers' Instance fields and Engine.objects. The constructor first
 * resets the static state that every case shares: PlayerPrefs, ButtonManager's retry and revive
 * flags, and the billing switch. Waits run in scene time, so "wait 3.2" is 160 frames, and the
 * flower and bomb taps hit the highest one shown.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each thing the player does, played through the start's own scene, taps and waits, from an empty PlayerPrefs.
public class GameTests {

	public GameTests () {
		// With path null nothing is read from or written to disk, and DeleteAll empties any store
		// an earlier case loaded, so each case starts as a first launch.
		PlayerPrefs.path = null;
		PlayerPrefs.DeleteAll ();
		ButtonManager.isRetrying = ButtonManager.isRevive = false;
		AndroidJavaObject.billingPays = false;
	}

	static UIManager UI => UIManager.Instance;

	static void Play (params string[] moves) { foreach (string move in moves) Host.Move (move); }

	static bool Shown (Component c) => c.gameObject.activeInHierarchy;

	static GameObject[] All<T> () => Engine.objects.Where (o => o.GetComponent<T> () != null).ToArray ();

	// Score 1, then the game ends when a flower reaches the top.
	static void PlayToGameOver () => Play ("tap start", "wait 3.2", "tap flower", "wait 8");

	[Fact]
	public void OpeningShowsScoreZeroCoinsOnFirstLaunchOnlyAndPulsingStart () {
		Host.Start ();
		Assert.Equal ("0", UI.userScoreNum.text);
		Assert.Equal ("200", UI.userCoinNum.text);
		// Storing a coin count and starting again checks that 200 appears only when no CoinNum is
		// stored.
		PlayerPrefs.SetInt ("CoinNum", 30);
		Host.Start ();
		Assert.Equal ("30", UI.userCoinNum.text);
		Play ("wait 1");
		Assert.InRange (DoTweenManager.Instance.btn_start.localScale.x, 1.09f, 1.11f);
		Play ("wait 1");
		Assert.InRange (DoTweenManager.Instance.btn_start.localScale.x, 0.99f, 1.01f);
	}

	[Fact]
	public void StartHidesStartScreenShowsDescriptionRaisesScoreAndSpawnsFlowers () {
		Host.Start ();
		Play ("tap start", "wait 3.2");
		Assert.False (Shown (UI.StartUIGroup));
		Assert.False (Shown (UI.StartPlayGroup));
		Assert.True (Shown (UI.text_discription));
		// This is within 1 of 725 at a height of 800, so the score panel has risen from the y of
		// 400 it was built at.
		Assert.Equal (Screen.height - 75, DoTweenManager.Instance.scoreUI.position.y, 1f);
		Assert.Equal (6, All<Flower> ().Length);
		Assert.All (All<Flower> (), f => Assert.InRange (f.transform.position.y, 1, Screen.height - 1));
	}

	[Fact]
	public void TappingFlowerScoresRemovesItSpawnsAnotherAndHidesDescriptionExitAndShop () {
		Host.Start ();
		Play ("tap start", "wait 3.2");
		GameObject top = All<Flower> ().OrderByDescending (o => o.transform.position.y).First ();
		Play ("tap flower");
		Assert.True (top.destroyed);
		Assert.Equal ("1", UI.userScoreNum.text);
		Assert.Equal (6, All<Flower> ().Length);
		Assert.False (Shown (UI.text_discription));
		Assert.False (Shown (DoTweenManager.Instance.btn_exit));
		Play ("tap shop", "wait 0.2");
		Assert.False (Shown (UI.ShopUIGroup));
	}

	[Fact]
	public void FlowerAtTopEndsGameRedOnNewBestBlackOtherwiseAndPassedFlowersGo () {
		Host.Start ();
		PlayToGameOver ();
		Assert.True (Shown (UI.GameOverUIGroup));
		Assert.Equal ("1", UI.text_thisScore.text);
		Assert.Equal ("1", UI.text_bestScore.text);
		Assert.Equal (Color.red, UI.text_thisScore.color);
		Assert.Empty (All<Flower> ());
		Play ("tap retry", "wait 8");
		Assert.Equal ("0", UI.text_thisScore.text);
		Assert.Equal ("1", UI.text_bestScore.text);
		Assert.Equal (Color.black, UI.text_thisScore.color);
	}

	[Fact]
	public void TappingBombEndsGameAndPanelButtonsWaitOneSecond () {
		Host.Start ();
		Play ("tap start", "wait 3.2");
		// Bombs come at random, so this taps the top flower up to 200 times, one frame apart,
		// until a bomb exists.
		for (int i = 0; i < 200 && All<Bomb> ().Length == 0; i++) Play ("tap flower", "wait 0.02");
		string score = UI.userScoreNum.text;
		Play ("tap bomb");
		Assert.True (Shown (UI.GameOverUIGroup));
		Assert.Equal (score, UI.text_thisScore.text);
		// The panel is still up half a second after home; after a full second all three of its
		// buttons are enabled.
		Play ("tap home", "wait 0.5");
		Assert.True (Shown (UI.GameOverUIGroup));
		Play ("wait 0.5");
		Assert.True (UI.btn_home.enabled && UI.btn_retry.enabled && UI.btn_revive.enabled);
	}

	[Fact]
	public void ShopOpensAndItsBackgroundClosesIt () {
		Host.Start ();
		Play ("tap shop", "wait 0.2");
		Assert.True (Shown (UI.ShopUIGroup));
		Play ("tap shopbg", "wait 0.2");
		Assert.False (Shown (UI.ShopUIGroup));
	}

	[Fact]
	public void HomeShowsStartScreenWithScoreZeroAndKeepsBest () {
		Host.Start ();
		PlayToGameOver ();
		Play ("tap home", "wait 0.2");
		Assert.True (Shown (UI.StartUIGroup));
		Assert.False (Shown (UI.GameOverUIGroup));
		Assert.Equal ("0", UI.userScoreNum.text);
		Assert.Equal (1, DataManager.Instance.getUserBestScore ());
	}

	[Fact]
	public void RetryReloadsAndStartsPlayAtOnceFromZero () {
		Host.Start ();
		PlayToGameOver ();
		UIManager before = UI;
		Play ("tap retry", "wait 0.5");
		// A different UIManager instance shows that retry reloaded the scene instead of resetting
		// the old one.
		Assert.NotSame (before, UI);
		Assert.False (Shown (UI.StartUIGroup));
		Assert.Equal ("0", UI.userScoreNum.text);
		Play ("wait 2.8");
		Assert.Equal (6, All<Flower> ().Length);
	}

	[Fact]
	public void ReviveSpendsHundredCoinsAndGoesOnFromScoreElseOpensShop () {
		Host.Start ();
		PlayToGameOver ();
		Play ("tap revive", "wait 0.5");
		Assert.Equal ("100", UI.userCoinNum.text);
		Assert.Equal ("1", UI.userScoreNum.text);
		Assert.False (Shown (UI.StartUIGroup));
		Play ("wait 2.9", "tap flower");
		Assert.Equal ("2", UI.userScoreNum.text);
		// 99 is one below the 100 coins the first revive took from 200, so this revive opens the
		// shop and leaves the coins as they are.
		PlayerPrefs.SetInt ("CoinNum", 99);
		Play ("wait 8", "tap revive", "wait 0.2");
		Assert.True (Shown (UI.GameOverUIGroup));
		Assert.True (Shown (UI.ShopUIGroup));
		Assert.Equal (99, DataManager.Instance.getCoinNum ());
	}

	[Fact]
	public void CoinPackAddsCoinsOnlyWhenPaid () {
		Host.Start ();
		// With billing unpaid the stub only logs, so the count stays at 200; once billing pays,
		// item2 adds 50.
		Play ("tap shop", "wait 0.2", "tap item2");
		Assert.Equal ("200", UI.userCoinNum.text);
		Assert.False (Shown (DoTweenManager.Instance.buyCoinNumText));
		AndroidJavaObject.billingPays = true;
		Play ("tap item2");
		Assert.Equal ("250", UI.userCoinNum.text);
		Assert.Equal (250, DataManager.Instance.getCoinNum ());
		Assert.True (Shown (DoTweenManager.Instance.buyCoinNumText));
		Assert.Equal ("+ 50", DoTweenManager.Instance.buyCoinNumText.text);
	}

	[Fact]
	public void ExitEndsTheStart () {
		// exit quits, so Run stops reading and the later tap and wait are never played, leaving
		// the start screen shown.
		Host.Run (new StringReader ("tap exit\ntap start\nwait 1\n"));
		Assert.True (Engine.quit);
		Assert.True (Shown (UI.StartUIGroup));
	}
}
