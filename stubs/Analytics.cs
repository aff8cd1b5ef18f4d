// Stand-in for an analytics service receiver (not a real service): logs each event and keeps it for tests.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AnalyticsManager : MonoBehaviour
{
    public static List<string> events = new List<string>();   // e.g. "SceneSelect: MainMenu"

    static void Record(string name, object value)
    {
        string line = name + ": " + value;
        events.Add(line);
        Debug.Log("Analytics " + line);
    }

    public void SceneSelect(string scene) => Record("SceneSelect", scene);
    public void GameVersion(string version) => Record("GameVersion", version);
    public void SlotMissionCompleted(int level) => Record("SlotMissionCompleted", level);
    public void DailyBonus(int day) => Record("DailyBonus", day);
    public void MiniGame(Dictionary<string, object> data) =>
        Record("MiniGame", string.Join(", ", data.Select(kv => kv.Key + "=" + kv.Value)));
}
