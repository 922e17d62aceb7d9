using UnityEngine;

/// <summary>
/// Buys the paid toys and foods from the store. A paid answer sets the item's saved flag to 1, which
/// the scenes' own purchase checks read; the flag's name is the product asked for.
/// </summary>
public class StorekitProductHandler : MonoBehaviour {
	
	public void BuyToySix()
	{
		Buy("purchasetoy6");
	}
	public void BuyToySeven()
	{
		Buy("purchasetoy7");
	}
	public void BuyToyEight()
	{
		Buy("purchasetoy8");
	}
	public void BuyFoodThree()
	{
		Buy("purchasefoodapple");
	}
	public void BuyFoodFour()
	{
		Buy("purchasefoodbanana");
	}
	public void BuyFoodFive()
	{
		Buy("purchasefoodicecream");
	}
	public void BuyFoodSix()
	{
		Buy("purchasefoodpancakes");
	}
	public void BuyFoodSeven()
	{
		Buy("purchasefoodpretzel");
	}
	
	private void Buy(string item)
	{
		if(StoreKit.Purchase(item))
		{
			PlayerPrefs.SetInt(item,1);
			PlayerPrefs.Save();
		}
	}
}
