/*
 * Keeps the player's coin total in PlayerPrefs beside an MD5 of its decimal text, shows it on
 * whichever text component is attached, and plays a coin sound on request. Start loads the total
 * and resets it to zero when the hash does not match. AddMoney writes the new total and its hash
 * together, so the next load passes the check.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMoney : MonoBehaviour {
	
	private int money;
	private string coinSound="coin_bay";
	
	// Use this for initialization
	void Start () {
		gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().clip = Resources.Load(coinSound) as AudioClip;
		GetComponent<AudioSource>().playOnAwake = false;
		LoadMoney();
	}
	
	private void LoadMoney()
	{
		//Smart Lock
		string verifyText=null;
		string md5Hash=null;
		string moneyVerifyField= Utilities.moneyVerifyField;
		
		if(PlayerPrefs.HasKey("money"))
		{	
			money=PlayerPrefs.GetInt("money");
			md5Hash=Utilities.Md5Sum(money+(string.Empty));
		}
		
		//SmartLock2
		if(PlayerPrefs.HasKey(moneyVerifyField))
		{
			verifyText=PlayerPrefs.GetString(moneyVerifyField);
		}
		
		if(md5Hash!=null && !md5Hash.Equals(verifyText))
		{	
			money=0;
			PlayerPrefs.SetInt("money", money);
			PlayerPrefs.SetString(moneyVerifyField, Utilities.Md5Sum(money+(string.Empty)));
		}
		
		if(guiText)
		{
			guiText.text="money : "+money;
		}
		
		if(GetComponent<Text>())
		{
			GetComponent<Text>().text = string.Empty+money;
		}
	}
	
	public int GetMoney()
	{
		return money;
	}
	
	public void AddMoney(int amount, bool sound)
	{
		// A negative amount takes money away; nothing here stops the total going below zero.
		money+=amount;
		PlayerPrefs.SetInt("money", money);
		// For example, a total of 250 is stored with Md5Sum("250"), the same text LoadMoney hashes
		// when it checks.
		PlayerPrefs.SetString(Utilities.moneyVerifyField, Utilities.Md5Sum(money+(string.Empty)));
		
		if(guiText)
		{
			guiText.text="money : "+money;
		}
		if(GetComponent<Text>())
		{
			GetComponent<Text>().text = string.Empty+money;
		}
		
		if(sound)
		{
			GetComponent<AudioSource>().Play();
		}
	}
}
