/*
 * Logs whether carIndex is in GameProgress's bought list and changes no state.
 */
using UnityEngine;

public class CarSelector:MonoBehaviour
{
	public int carIndex;

	public void HandleCarAndScreen(){
		Debug.Log("+++CarSelector car " + carIndex + " bought: " + GameProgress.instance.boughtCars.Contains(carIndex));
	}
}
