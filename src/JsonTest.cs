using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// Logs every key/value of a sample purchase JSON parsed with MiniJSON.
/// </summary>
public class JsonTest : MonoBehaviour {

	string res = "{\"packageName\":\"com.dorverel.zcmc\",\"productId\":\"com.dorverel.zcmc.grandma\",\"purchaseTime\":1492259330097,\"purchaseState\":0,\"purchaseToken\":\"PURCHASE_TOKEN_PLACEHOLDER\"}";
	

	void Start () {
		
		string transactionReceipt = string.Empty;
		string transactionReceiptSignature = string.Empty;
		
		//JSON String to Dictionary
		 // Deserialize returns null on malformed input, which would make the loop throw.
		 var dict = Json.Deserialize(res) as Dictionary<string, object>;
		foreach (var value in dict) {
			Debug.Log (value.Key + " " + value.Value);
		}
	
		Debug.Log ("transactionReceipt "+transactionReceipt);
		Debug.Log ("transactionReceiptSignature "+transactionReceiptSignature);

	}
	

}
