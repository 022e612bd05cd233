/*
 * Drives the game through Host text commands and checks what it prints to the console. xUnit
 * builds a new instance of the class for each test. The field initializers and constructor
 * therefore give each test a new GameProgress, a fresh output capture and newly built scene
 * objects with AdFree off. Stub statics such as the stored ad count and the clock carry over
 * between tests.
 */
using UnityEngine;
using Xunit;

public class AdTests
{
	System.IO.StringWriter output = new();
	GameProgress progress = GameProgress.instance = new();
	int runs;

	public AdTests()
	{
		System.Console.SetOut(output);
		Host.Start();
		PlayerPrefs.SetInt("AdFree", 0);
	}

	const string Watched = "AdVedioCallBack handleResult 1";

	/// <summary>
	/// Counts occurrences by splitting the output: text seen twice splits it into three pieces,
	/// which gives 2.
	/// </summary>
	void Has(int times, params string[] lines) => Assert.All(lines, line => Assert.Equal(times, output.ToString().Split(line).Length - 1));

	static void Run(params string[] lines) => System.Array.ForEach(lines, Host.Line);

	static void Pay(string answer) => Run("AdPayCallback handleResult " + answer);

	void WatchGiftVideo(int count)
	{
		PlayerPrefs.SetInt(Evledex4Unity.ADS_COUNT_KEY, count);
		Run("Evledex4Unity showGiftCarIcon", "tap 50 50", Watched);
	}

	[Fact]
	public void PayAnswerGivesPayStrOnceAndAdFreeIdsStopFullAds()
	{
		AdPayCallback.Instance.SetCallback(Debug.Log);
		Pay("0,3,gem");
		Pay("1,6,coins");
		Evledex4Unity.Instance.AndroidFullAd("1");
		AdPayCallback.Instance.SetCallback(Debug.Log);
		Pay("1,3,gem");
		Pay("1,3,gem");
		Evledex4Unity.Instance.AndroidFullAd("2");
		// Three gem answers must print exactly one line starting with gem, and the two full-ad
		// requests must show exactly one ad.
		Has(1, "\ngem", "showFullAd");
	}

	[Fact]
	public void VideoWatchedRunsActionOnce()
	{
		AdVedioCallBack.Instance.SetCallback(() => runs++);
		Run("AdVedioCallBack handleResult 0", Watched, Watched);
		Assert.Equal(1, runs);
	}

	[Fact]
	public void DelayedFullAdsShowAfterTheirDelay()
	{
		AdVedioCallBack.Instance.showDelayFull("7");
		AdVedioCallBack.Instance.showDelayOver();
		Run("wait 0.1");
		Has(0, "showFullAd");
		Run("wait 0.2");
		Has(1, "showFullAd(7)", "showFullAd(12)");
	}

	[Fact]
	public void PauseAdAfterFiveQuietSecondsOnceAndTouchRestartsAndStopCancels()
	{
		// The tap at 3 seconds restarts the quiet time, so 4.8 more seconds show no ad. A timer
		// stopped right after starting must add nothing to the single ad from the 6.4-second wait.
		Run("AdVedioCallBack startPauseTimer", "wait 3", "tap 200 200", "wait 4.8");
		Has(0, "showFullAd");
		Run("wait 6.4", "AdVedioCallBack startPauseTimer", "AdVedioCallBack stopPauseTimer", "wait 6");
		Has(1, "showFullAd(11)");
	}

	[Fact]
	public void IconTapsAskTheirVideosAndTapOutsideHidesX3()
	{
		Run("Evledex4Unity ShowVideoIcon add1GoldIcon", "tap 50 50", Watched,
			"Evledex4Unity ShowVideoIcon RewardX3Icon", "tap 50 50", Watched, "tap 150 50", "tap 50 50");
		Has(1, "showVideoAd(18)", "toast(You Got 1 Gold", "PlayOneShot claim", "showVideoAd(15)", "x3 reward given");
		Assert.Equal(1, progress.hardCurrency);
	}

	[Fact]
	public void GiftVideosCountAndUnlockCarsAtThresholds()
	{
		WatchGiftVideo(4);
		Has(1, "showVideoAd(19)", "PlayOneShot unlock", "car 20 bought: True");
		Has(2, "showVideoIcon(GiftCarIcon)");
		Assert.Equal(5, PlayerPrefs.GetInt(Evledex4Unity.ADS_COUNT_KEY, 0));
		// Together, starting counts 0, 12, 22 and 23 must add cars 15 and 17, give 10000 soft
		// currency, show the 4-more-videos toast once and leave the count at 23.
		foreach (int count in new[] { 0, 12, 22, 23 }) WatchGiftVideo(count);
		Has(1, "Watch 4 More Video");
		Assert.Equal(new[] { 20, 15, 17 }, progress.boughtCars);
		Assert.Equal(10000, progress.softCurrency);
		Assert.Equal(23, PlayerPrefs.GetInt(Evledex4Unity.ADS_COUNT_KEY, 0));
	}
}
