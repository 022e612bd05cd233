/*
 * Forwards ad, toast and video-icon requests to the current Android activity and tracks which
 * video icon is on screen. Awake must run before any other call, because it sets the static
 * Instance, creates the AdPayCallback and AdVedioCallBack objects and fetches the activity. A
 * stored AdFree value of 1 blocks full-screen ads.
 */
using UnityEngine;

public class Evledex4Unity:MonoBehaviour
{
	public const string ADS_COUNT_KEY = "AdsCount";
	public bool isDebug;
	public string debugPayStr = "debug";
	public string baseName = "GiftCarIcon";
	public string curIconName = "";
	public Rect iconArea;
	private AndroidJavaObject activity;

	private static Evledex4Unity mInstance;

	public static Evledex4Unity Instance{
		get {
			return mInstance;
		}
	}

	void Awake ()
	{
		mInstance = this;
		GameObject.DontDestroyOnLoad(gameObject);
		new GameObject("AdPayCallback").AddComponent<AdPayCallback>();
		new GameObject("AdVedioCallBack").AddComponent<AdVedioCallBack>();
		activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
	}

	public void SetAdFree(){
		PlayerPrefs.SetInt("AdFree", 1);
	}

	public void AndroidFullAd(string index){
		if (PlayerPrefs.GetInt("AdFree", 0) == 0) {
			activity.Call("showFullAd", index);
		}
	}

	public void ShowVideoAd(string index){
		activity.Call("showVideoAd", index);
	}

	public void Toast(string text){
		activity.Call("toast", text);
	}

	public void ShowVideoIcon(string name){
		curIconName = name;
		activity.Call("showVideoIcon", name);
	}

	public void showGiftCarIcon(){
		ShowVideoIcon(baseName);
	}

	public void HiddenVideoIcon(){
		// An empty name marks the icon as hidden, and while it is hidden both Check methods return
		// false, even for a tap inside iconArea.
		curIconName = "";
		activity.Call("hiddenVideoIcon");
	}

	public bool CheckInVideoIconArea(){
		return curIconName != "" && Input.GetMouseButtonDown(0) && iconArea.Contains(Input.mousePosition);
	}

	public bool CheckNotInPopupIconArea(){
		return curIconName != "" && Input.GetMouseButtonDown(0) && !iconArea.Contains(Input.mousePosition);
	}
}
