/*
 * Creates numberOfClones copies of every reel symbol prefab up front, under this object, named
 * like Bar_[2,0]. It hands them out in rotation per symbol type.
 */
using UnityEngine;

[System.Serializable]
public class SymbolPool : MonoBehaviour {
	public ReelManager reelManager;
	public int numberOfClones;
	
	public SymbolAnimator[,] cloneSymbols;
	
	public virtual void Awake()
	{
		cloneSymbols = new SymbolAnimator[reelManager.symbols.Length, numberOfClones];
		for(int x=0; x < reelManager.symbols.Length; x++)
		{
			for(int y=0; y < numberOfClones; y++)
			{
				SymbolAnimator createdSymbol =  Instantiate(reelManager.symbols[x], transform.position, Quaternion.identity);
				createdSymbol.transform.parent = transform;
				createdSymbol.transform.name = string.Format("{0}_[{1},{2}]", reelManager.symbols[x].name, x, y);
				cloneSymbols[x,y] = createdSymbol;
			}
		}
	}
	
	public virtual SymbolAnimator OffsetForSymbol(int symbolNumber)
	{
		// The prefab's position is the symbol's offset on the reel.
		return reelManager.symbols[symbolNumber];
	}
	
	public virtual SymbolAnimator CheckOutSymbol(int symbolNumber)
	{
		// Round robin: with clones [A,B,C] it returns A and leaves [B,C,A]. A clone is handed out
		// again after numberOfClones checkouts whether or not it was returned, and numberOfClones
		// must be at least 1.
		SymbolAnimator symbol = cloneSymbols[symbolNumber, 0];
		
		for(int i = 1; i < numberOfClones; i++)
		{
			cloneSymbols[symbolNumber, i-1] = cloneSymbols[symbolNumber, i]; 
		}
		cloneSymbols[symbolNumber, numberOfClones-1] = symbol;
		
		return symbol;
	}
	
	public virtual void ReturnSymbol(SymbolAnimator symbol)
	{
		// Returning only reparents the clone and resets its transform; the rotation order stays
		// unchanged.
		symbol.transform.parent = transform; 
		symbol.transform.localPosition = Vector3.zero;
		symbol.transform.rotation = Quaternion.identity;
	}
}
