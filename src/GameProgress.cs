/*
 * Keeps in-memory currency totals and the list of bought car indexes behind a static instance that
 * can be replaced.
 */
using System.Collections.Generic;
using UnityEngine;

public enum CurrencyInGame { SOFT_CURRENCY, HARD_CURRENCY }

public enum CurrencySource { VideoForGold }

public class GameProgress
{
	public static GameProgress instance = new();
	public int softCurrency;
	public int hardCurrency;
	public List<int> boughtCars = new();

	public void MoneyChange(int amount, CurrencyInGame currency, CurrencySource source, string item){
		if (currency == CurrencyInGame.HARD_CURRENCY) {
			hardCurrency += amount;
		} else {
			softCurrency += amount;
		}
		Debug.Log("+++GameProgress MoneyChange: " + amount + " " + currency);
	}

	public void BuyCar(int index){
		// Each index is kept once, in purchase order, so buying 20 twice leaves one entry.
		if (!boughtCars.Contains(index)) {
			boughtCars.Add(index);
		}
	}
}
