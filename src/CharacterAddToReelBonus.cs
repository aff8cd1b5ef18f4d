/*
 * Appends one symbol id to the end of the symbol order of each reel whose flag is set, when
 * applied to a MachineController. Each flag maps to a fixed reel index from 0 to 4.
 */
using System;
using UnityEngine;

public class CharacterAddToReelBonus : CharacterBonus 
{
	public int symbolToAdd;
	public bool addToReelOne;
	public bool addToReelTwo;
	public bool addToReelThree;
	public bool addToReelFour;
	public bool addToReelFive;
	
	/// <summary>
	/// Array.Resize puts a new, longer array into the local variable, so callers must store the
	/// returned array. For example, [4,7,2] with newSymbol 9 gives [4,7,2,9].
	/// </summary>
	public virtual int[] AddSymbolToReel(int[] array, int newSymbol)
	{
		Array.Resize(ref array, array.Length + 1);
		array[array.Length - 1] = newSymbol;
		return array;
	}
	
	public override void ApplyBonus(object contoller)
	{
		// This is an exact type match, so a subclass of MachineController gets no symbols.
		if(contoller.GetType() == typeof(MachineController))
		{
			MachineController controller = (MachineController)contoller;
			
			// Each call adds another copy, so applying the bonus twice grows a reel by two.
			if(addToReelOne)
				controller.reelManager.reels[0].reelSymbolOrder = AddSymbolToReel(controller.reelManager.reels[0].reelSymbolOrder, symbolToAdd);
			
			
			if(addToReelTwo)
				controller.reelManager.reels[1].reelSymbolOrder = AddSymbolToReel(controller.reelManager.reels[1].reelSymbolOrder, symbolToAdd);
			
			
			if(addToReelThree)
				controller.reelManager.reels[2].reelSymbolOrder = AddSymbolToReel(controller.reelManager.reels[2].reelSymbolOrder, symbolToAdd);
			
			
			if(addToReelFour)
				controller.reelManager.reels[3].reelSymbolOrder = AddSymbolToReel(controller.reelManager.reels[3].reelSymbolOrder, symbolToAdd);
			
			
			if(addToReelFive)
				controller.reelManager.reels[4].reelSymbolOrder = AddSymbolToReel(controller.reelManager.reels[4].reelSymbolOrder, symbolToAdd);
		}
	}
}
