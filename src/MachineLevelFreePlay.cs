using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Overrides nothing, so no event moves its progress.
/// </summary>
[System.Serializable]
public class MachineLevelFreePlay : MachineLevel
{
}
