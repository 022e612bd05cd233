/*
 * Builds the scene objects, then turns each text command into a tap, a series of 0.1-second
 * frames, or a message to a named object. Evledex4Unity is created first because its Awake creates
 * the AdVedioCallBack object that the last setup step uses.
 */
using UnityEngine;

public static class Host
{
	public static void Start()
	{
		new GameObject("Evledex4Unity").AddComponent<Evledex4Unity>().iconArea = new Rect { width = 100, height = 100 };
		AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
		audio.claimButtonSFX = new AudioClip { name = "claim" };
		audio.unlockCarSFX = new AudioClip { name = "unlock" };
		new GameObject("CarSelector").AddComponent<CarSelector>().carIndex = 20;
		AdVedioCallBack.Instance.SetX3RewardAction(() => System.Console.WriteLine("x3 reward given"));
	}

	public static void Line(string line)
	{
		string[] w = line.Split(' ');
		if (w[0] == "tap") {
			Input.touchCount = 1;
			Input.mousePosition = new Vector3 { x = float.Parse(w[1]), y = float.Parse(w[2]) };
		} else if (w[0] == "wait") {
			// With the closing frame below, wait 1 gives 9 plus 1 frames, which is one second.
			for (int i = 1; i < float.Parse(w[1]) * 10; i++) MonoBehaviour.Frame(0.1f);
		} else {
			GameObject.Find(w[0]).SendMessage(w[1], w.Length > 2 ? w[2] : null);
		}
		MonoBehaviour.Frame(0.1f);
	}
}
