/*
 * Fetches the player info once at start and writes its bank, with thousands separators and no
 * decimals, into the text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BankManager : MonoBehaviour {
	private PlayerInfo playerInfo;
	public Text bankText;
	
	public virtual void Start ()
	{
		playerInfo = PlayerInfo.Get();
	}
	
	public virtual void Update ()
	{
		bankText.text = playerInfo.bank.ToString("n0");
	}
}
