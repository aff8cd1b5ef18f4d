/*
 * Shows one reel as pooled symbol objects set on 22 angular slots around its x axis, plus a blur
 * cover mesh whose UVs show the same strip while it spins. centerSlot is the strip index at the
 * middle. StopAt rebuilds the three visible symbols around it, BuildForSpinn adds the symbols
 * behind it and refreshes the blur, and CleanReel returns everything to the pool. ReelManager
 * drives the rotation.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Reel : MonoBehaviour
{
	public int reelNumber;
	public int[] reelSymbolOrder;

	public int centerSlot;

	public GameObject blurCover;

	public Vector2 symbolSize;
	public Vector2 blurTextureSize;

	private Vector2 uvSymbolSize;

	public int numberOfSymbolsPerRow;
	public int numberOfReels;

	public ReelManager reelManager;

	public SymbolPool symbolPool;

	public float distanceFromCenter;
	public int numberOfFadeSymboles;

	public SymbolAnimator[] symbolsOnReel;

	private float actualRotation;
	private float positionSeperation;

	public Reel()
	{
		symbolSize = new Vector2(200, 200);
		blurTextureSize = new Vector2(2048, 2048);

		numberOfSymbolsPerRow = 2;
		numberOfReels = 5;

		distanceFromCenter = -3.35f;

		numberOfFadeSymboles = 5;
	}

	public virtual void Start()
	{
		symbolsOnReel = new SymbolAnimator[reelSymbolOrder.Length];
		// This is 360 / 22, the angle between neighbouring slots, which is why slot 21 sits just
		// before slot 0.
		positionSeperation = 16.363636f;
		// With the default sizes, 200 / 2048 gives about 0.0977 of the blur texture per symbol.
		uvSymbolSize = new Vector2(symbolSize.x / blurTextureSize.x, symbolSize.y / blurTextureSize.y);
		ShowHideMotionBlur(false);
		BuildForStop();
		StartCoroutine(BuildForSpinn());
	}

	public virtual void UpdateMotionBlur()
	{
		var cMesh = (blurCover.GetComponent(typeof(MeshFilter))as MeshFilter).mesh;
		var uvs = cMesh.uv;
		for(var i = 0; i < 22; i++)
		{
			// With 5 fade symbols, quads 0 to 16 show strip offsets 0 to 16, and quads 17 to 21
			// wrap to offsets -5 to -1. The mesh needs at least 88 UVs, four per quad.
			var before = 0;
			if(i > (21 - numberOfFadeSymboles))
				before = 22;
			var symbol = (reelSymbolOrder[LoopArrayNumber(i - before)] - 1);
			// Strip values are 1-based. Example: value 4 on reel 2 of 5 with 2 symbols per row
			// gives index 3, column 1 and row 1, so u runs from 7 to 8 symbol widths.
			var symbolColumn = (symbol % numberOfSymbolsPerRow);
			var symbolRow = Mathf.Floor(symbol / numberOfSymbolsPerRow);
			uvs[i*4 + 0] = new Vector2(uvSymbolSize.x + reelNumber * uvSymbolSize.x + symbolColumn * uvSymbolSize.x * numberOfReels, 1 - uvSymbolSize.y - symbolRow * uvSymbolSize.y);
			uvs[i*4 + 1] = new Vector2(0 + reelNumber * uvSymbolSize.x + symbolColumn * uvSymbolSize.x * numberOfReels, 1 - uvSymbolSize.y - symbolRow * uvSymbolSize.y);
			uvs[i*4 + 2] = new Vector2(0 + reelNumber * uvSymbolSize.x + symbolColumn * uvSymbolSize.x * numberOfReels, 1 - symbolRow * uvSymbolSize.y);
			uvs[i*4 + 3] = new Vector2(uvSymbolSize.x + reelNumber * uvSymbolSize.x + symbolColumn * uvSymbolSize.x * numberOfReels, 1 - symbolRow * uvSymbolSize.y);
		}
		cMesh.uv = uvs;
	}

	public virtual void ShowHideMotionBlur(bool show)
	{
		blurCover.GetComponent<Renderer>().enabled = show;
	}

	public virtual void StopAt(int slot)
	{
		centerSlot = slot;
		actualRotation = 0;
		transform.eulerAngles = Vector3.zero;
		BuildForStop();
		ShowHideMotionBlur(false);
	}

	public virtual void SetRotation(float rotation)
	{
		actualRotation = rotation;
		transform.eulerAngles = new Vector3(actualRotation, 0, 0);
	}

	public virtual void OffsetRotation(float offsetRotation)
	{
		// The angle is kept in actualRotation and written whole, never read back from the
		// transform.
		actualRotation += offsetRotation;
		transform.eulerAngles = new Vector3(actualRotation, 0, 0);
	}

	public virtual void AddSymbolAtSlot(int symbol, int slot)
	{
		// The symbol hangs on a temporary pivot under the reel. The pivot turns by the slot angle,
		// and the symbol is then reparented to the reel, keeping its new pose. Entries are stored
		// by strip index, not by slot.
		var temporaryCenter = new GameObject("null");
		var obj = symbolPool.CheckOutSymbol(reelSymbolOrder[symbol] - 1);
		obj.transform.position = new Vector3(transform.position.x, 0, (distanceFromCenter + reelManager.symbols[reelSymbolOrder[symbol] - 1].transform.position.z));
		temporaryCenter.transform.parent = transform;
		obj.transform.parent = temporaryCenter.transform;
		temporaryCenter.transform.localEulerAngles = new Vector3(-positionSeperation * slot, 0, 0);
		obj.transform.parent = transform;
		symbolsOnReel[symbol] = obj;
		Destroy(temporaryCenter.gameObject);
	}

	public virtual int LoopArrayNumber(int distanceFromCenterSlot)
	{
		// Wraps into 0 to length-1: with a 44-symbol strip and centerSlot 0, offset -1 gives 43.
		// The strip must not be empty.
		var number = centerSlot + distanceFromCenterSlot;
		while(number < 0)
		{
			number += reelSymbolOrder.Length;
		}
		return number % reelSymbolOrder.Length;
	}

	public virtual void BuildForStop()
	{
		AddSymbolAtSlot(LoopArrayNumber(1), 1);
		AddSymbolAtSlot(LoopArrayNumber(0), 0);
		AddSymbolAtSlot(LoopArrayNumber(-1), 21);
	}

	public virtual IEnumerator BuildForSpinn()
	{
		for(var i = 2; i < (numberOfFadeSymboles+2); i++)
		{
			AddSymbolAtSlot(LoopArrayNumber(-i), -i);
		}
		UpdateMotionBlur();
		yield return null;
	}

	public virtual void CleanReel()
	{
		for(var i = 0; i < symbolsOnReel.Length; i++)
		{
			if(symbolsOnReel[i])
			{
				symbolPool.ReturnSymbol(symbolsOnReel[i]);
				symbolsOnReel[i] = null;
			}
		}
	}

	public virtual Component[] GetSymbolMeshFilters()
	{
		var returnObjects = new Component[symbolsOnReel.Length];
		for(var i = 0; i < symbolsOnReel.Length; i++)
		{
			if(symbolsOnReel[i])
				returnObjects[i] = symbolsOnReel[i].GetComponent(typeof(MeshFilter))as MeshFilter;
		}
		return returnObjects;
	}

	public virtual SymbolAnimator GetSymboleObjectAtSlot(int slot)
	{
		// Slot 1 maps to the center entry. With centerSlot 5, slot 1 reads index 5 and slot 0
		// reads index 4.
		return symbolsOnReel[(symbolsOnReel.Length + centerSlot + slot - 1) % symbolsOnReel.Length];
	}
}
