/*
 * Persistent singleton that runs one pending video-ad reward callback when handleResult reports
 * code 1, and drives ad triggers from Update. Each frame it counts down an idle pause timer, and
 * when a video icon area is hit it shows a video ad and registers the reward that matches
 * curIconName. Delayed full-screen ads go through coroutines started by name. The gift-car reward
 * keeps a watch count in PlayerPrefs and unlocks cars in stages.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AdVedioCallBack:MonoBehaviour
{
	private System.Action callback;
	private static AdVedioCallBack mInstance;
	/// <summary>
	/// Reward registered as the callback when the RewardX3Icon video is chosen; set through
	/// SetX3RewardAction.
	/// </summary>
	public System.Action actionX3Reward;
	public static AdVedioCallBack Instance{
		get {
			return mInstance;
		}
	}

	void Awake ()
	{
		Debug.Log("+++AdVedioCallBack Awake: ");
		mInstance = this;
		GameObject.DontDestroyOnLoad(gameObject);		

	}

	public void handleResult(string result){
		Debug.Log("+++AdVedioCallBack handleResult: "+result);
		if(!String.IsNullOrEmpty(result)){
			// Only code 1 runs the callback, which is then cleared so one result gives one reward.
			int code = int.Parse(result);
			if (code == 1) {
				Debug.Log ("+++AdVedioCallBack");
				if (callback != null) {
					callback ();
					callback = null;
				}
			}
		}
	}

	/**
	 * 设置回调的action
	 */
	public void SetCallback(System.Action action){
		this.callback = action;
		// Debug mode gives the reward immediately, without clearing the callback.
		if (Evledex4Unity.Instance.isDebug) {
			Debug.Log ("+++ [Debug]VideoAd callback");
			callback ();
		}
	}
	private float normalDelay = 0.2f;
	private float overDelay = 0.2f;

	IEnumerator delayNormal(string index){
		Debug.Log ("+++ Ready To Show Nomal Delay");
		yield return new WaitForSeconds (normalDelay);
		Evledex4Unity.Instance.AndroidFullAd(index);
	}

	IEnumerator delayOver(){
		Debug.Log ("+++ Ready To Show Over Delay");
		yield return new WaitForSeconds (overDelay);
		Evledex4Unity.Instance.AndroidFullAd ("12");
	}
	public void showDelayFull(string index){
		// Started by method name, so renaming delayNormal breaks this call.
		StartCoroutine ("delayNormal", index);
	}
	public void showDelayOver ()
	{
		StartCoroutine ("delayOver");
	}

	private bool isPause = false;
	private float timeAtPauseStart= 0.0f;
	public void startPauseTimer(){
		Debug.Log ("+++ PauseAd Timer Started!");
		// Uses real time, so a changed timeScale does not affect the countdown.
		timeAtPauseStart = Time.realtimeSinceStartup;
		isPause = true;
	}

	public void stopPauseTimer(){
		Debug.Log ("+++ PauseAd Timer Stoped!");
		isPause = false;
	}
	void Update(){
		// After more than 5 seconds without a touch, the timer ends and full ad "11" shows once.
		if (isPause && (Time.realtimeSinceStartup -timeAtPauseStart > 5.0f)) {
			isPause = false;
			Evledex4Unity.Instance.AndroidFullAd ("11");
		}

		// Any touch restarts the 5-second wait.
		if (isPause && Input.touchCount > 0) {
			Debug.Log ("+++ PauseAd Timer Restarted!");
			timeAtPauseStart = Time.realtimeSinceStartup;
		}
		if (Evledex4Unity.Instance.CheckInVideoIconArea()) {
			if (Evledex4Unity.Instance.curIconName == "add1GoldIcon") {
				Evledex4Unity.Instance.ShowVideoAd ("18");
				// Registering again on each hit replaces any pending reward.
				SetCallback(delegate() {
					GameProgress.instance.MoneyChange(1,CurrencyInGame.HARD_CURRENCY,CurrencySource.VideoForGold,null);
					Evledex4Unity.Instance.Toast("You Got 1 Gold From Video");
					AudioManager.instance.PlayClaimButtonSFX();
				});
			}

			if (Evledex4Unity.Instance.curIconName == "RewardX3Icon") {
				Evledex4Unity.Instance.ShowVideoAd ("15");
				SetCallback(this.actionX3Reward); 
			}

			if (Evledex4Unity.Instance.curIconName == Evledex4Unity.Instance.baseName) {
				Evledex4Unity.Instance.ShowVideoAd ("19");
				SetCallback (giftCarVideoCallback);
			}
		}

		if (Evledex4Unity.Instance.CheckNotInPopupIconArea()) {
			if (Evledex4Unity.Instance.curIconName == "RewardX3Icon") {
				Evledex4Unity.Instance.HiddenVideoIcon ();
			}
		}
	}

	public void extraVideoCallback(){
	} 

	public void SetX3RewardAction(System.Action act)
	{
		actionX3Reward = act;
	}

	void giftCarVideoCallback(){
		// Count is read before the increment: e.g. count 2 shows "Watch 2 More" and then stores 3;
		// counts 4, 12 and 22 unlock cars 20, 15 and 17.
		int count = PlayerPrefs.GetInt (Evledex4Unity.ADS_COUNT_KEY, 0);
		if (count >= 0 && count < 4) {
			Evledex4Unity.Instance.Toast ("Watch " + (4-count)+" More Video To Get The First D Car");
		}else if (count==4){
			unlockCarByIndex(20);
			Evledex4Unity.Instance.Toast ("You Got The First D Car");
		}else if(count >=5 && count < 12 ){
			Evledex4Unity.Instance.Toast ("Watch " + (12-count)+" More Video To Get The First C Car");
		} else if(count==12){
			unlockCarByIndex(15);
			Evledex4Unity.Instance.Toast ("You Got The First C Car");
		} else if(count >=13 && count < 22 ){
			Evledex4Unity.Instance.Toast ("Watch " + (22-count)+" More Video To Get The First B Car");
		} else if(count==22){
			unlockCarByIndex(17);
			Evledex4Unity.Instance.Toast ("You Got The First B Car");
		} else {
			// Counts of 23 or more, and negative counts, pay 10000 cash.
			GameProgress.instance.MoneyChange(10000,CurrencyInGame.SOFT_CURRENCY,CurrencySource.VideoForGold,"FreeMoney");
			Evledex4Unity.Instance.Toast ("You Got 10000 Cash!");
			AudioManager.instance.PlayClaimButtonSFX();
		}
		// Counting stops at 23, so every later video pays cash.
		if (count < 23) {
			PlayerPrefs.SetInt (Evledex4Unity.ADS_COUNT_KEY, count + 1);
			Evledex4Unity.Instance.showGiftCarIcon ();
		}
	}

	void unlockCarByIndex(int carIndex){
		GameProgress.instance.BuyCar(carIndex);
		AudioManager.instance.PlayUnlockCar();
		// Refresh the car screen only if a CarSelector exists in the scene.
		if (FindObjectOfType<CarSelector>() != null) {
			FindObjectOfType<CarSelector>().HandleCarAndScreen();
		}
	}
}
