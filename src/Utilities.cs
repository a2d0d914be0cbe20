using UnityEngine;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// Holds the PlayerPrefs key names for the verify hashes and the text Md5Sum appends before
/// hashing. Md5Sum returns the 16-byte MD5 of the UTF-8 text as 32 lowercase hex digits.
/// </summary>
public class Utilities
{
	  public static string moneyVerifyField="2sQtVhi5L4";
	  public static string carListStrVerifyField="lX6Me0eLTV";
	  public static string playerCarVerifyField="Uhkqe1jhJi";
	  
	  public static int randomNumber=822601;
	  public static string randomString="SALT_PLACEHOLDER";
	
	  public static string Md5Sum(string strToEncrypt)
	  {
			strToEncrypt=strToEncrypt+randomString;
		    System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
		    byte[] bytes = ue.GetBytes(strToEncrypt);
		    
		    // hash bytes
		    System.Security.Cryptography.MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		    byte[] hashBytes = md5.ComputeHash(bytes);
		    md5.Clear();
		    
		    // Convert the hash bytes to a string (base 16)
		    string hashString = string.Empty;
		    
		    for (int i = 0; i < hashBytes.Length; i++)
		    {
		        // Each byte becomes two digits: 10 gives "a", which is padded to "0a", so the
		        // final PadLeft already finds 32 characters.
		        hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		    }
		    
		    return hashString.PadLeft(32, '0');
	  }
}
