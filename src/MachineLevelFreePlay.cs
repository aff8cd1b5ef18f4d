/*
 * Adds nothing to MachineLevel, so it carries only the shared level settings and behavior.
 */
using UnityEngine;

[System.Serializable]
public class MachineLevelFreePlay : MachineLevel
{
}
