/*
 * Persistent singleton that hands payment results to one pending callback registered by
 * SetCallback; handleResult parses each result and, on success, invokes and then clears it.
 */
using System;
using UnityEngine;

public class AdPayCallback:MonoBehaviour
{
	private System.Action<string> callback;

	private static AdPayCallback mInstance;

	public static AdPayCallback Instance{
		get {
			return mInstance;
		}
	}

	void Awake ()
	{
		Debug.Log("+++AdPayCallback Awake: ");
		mInstance = this;
		GameObject.DontDestroyOnLoad(gameObject);
	}

	public void handleResult(string result){
		Debug.Log("+++AdPayCallback handleResult: "+result);
		if (!String.IsNullOrEmpty(result)) {
			string[] strs = result.Split (',');
			// Expects "status,payId,payload"; e.g. "1,3,abc" sets ad-free, since 3 is listed, then
			// passes "abc" to the callback.
			if (strs [0].Equals ("1")) {
				Debug.Log ("+++AdPayCallback payid : " + strs [1]);
				Debug.Log ("+++AdPayCallback payStr : " + strs [2]);
				if (callback != null) {
					int payId = int.Parse (strs [1]);
					if (payId == 3 || payId == 4 || payId == 5 || payId == 9 || payId == 10 || payId == 11  || payId == 12 || payId == 19) {
						Evledex4Unity.Instance.SetAdFree ();
					}
					callback (strs [2]);
					callback = null;
				}
			}
		}
	}

	/**
	 * 设置回调的action
	 */
	public void SetCallback(System.Action<string> action){
		this.callback = action;
		// In debug mode the callback runs at once and stays registered.
		if (Evledex4Unity.Instance.isDebug) {
			callback (Evledex4Unity.Instance.debugPayStr);
		}
	}

}
