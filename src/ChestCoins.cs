using UnityEngine;

/// <summary>
/// On the chest's animator object: shows the chest's coins and credits them to the bank.
/// </summary>
public class ChestCoins : MonoBehaviour {
	public PayoutManager payoutManager;
	public TextMesh coinsText;
	
	public virtual void SetCoins(int coins)
	{
		coinsText.text = coins.ToString("n0");
		payoutManager.StartCoroutine(payoutManager.CountUpBankCoins(coins));
	}
}
