/*
 * Survives scene loads and renames its object to its type name; holds the current bet, total win
 * and last win lines.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class DataMessenger : MonoBehaviour {
    public virtual void  Awake (){
        DontDestroyOnLoad(gameObject);
        gameObject.name = this.GetType().ToString();
    }
	public int currentBet = 0;
	public int totalWin = 0;
	public List<WinLineInfo> lastWinLines;
}
