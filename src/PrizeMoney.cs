/*
 * Tracks money pickups in a PlayerPrefs string with one character per pack, '1' while the pack is
 * present and '0' once it is taken. Awake hides taken packs, and GoldFind pays the prize and marks
 * as taken each pack whose renderer is disabled.
 */
using UnityEngine;

public class PrizeMoney : MonoBehaviour {
	
	public int prizeAmount;
	public PlayerMoney money;
	public Transform[] pack;
	
	private string moneyPack;
	
	void Awake()
	{
		if(PlayerPrefs.HasKey("moneyPack"))
		{
			moneyPack=PlayerPrefs.GetString("moneyPack");
		}
		else
		{
			PlayerPrefs.SetString("moneyPack", MoneyPackInit());
		}
		
		for(int i=0; i<pack.Length; i++)
		{
			if(moneyPack[i]=='0')
			{
				pack[i].gameObject.GetComponent<MeshRenderer>().enabled=false;
				pack[i].gameObject.SetActive(false);
			}
		}
	}
	
	private string MoneyPackInit()
	{
		for(int i=0; i<pack.Length; i++)
		{
			// On the first run moneyPack is still null, and null plus "1" is "1", so three packs
			// give "111".
			moneyPack+="1";
		}
		return moneyPack;
	}
	
	public void GoldFind()
	{
		money.AddMoney(prizeAmount, false);
		for(int i=0; i<pack.Length; i++)
		{	
			
			if(!pack[i].gameObject.GetComponent<MeshRenderer>().enabled && moneyPack[i]=='1')
			{	
				moneyPack=moneyPack.Remove(i,1);
				moneyPack=moneyPack.Insert(i,"0");
			}
			
		}
		
		PlayerPrefs.SetString("moneyPack",moneyPack);
		
	}
}
