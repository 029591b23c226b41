/*
 * Keeps per-key game records in memory and saves or loads all of them as one JSON file in the
 * persistent data folder. GetData creates a record on first use, and LoadFromFile replaces the
 * whole dictionary, so records fetched before a load are no longer in it.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class GameData
{
	public class Statistics
	{
		public int stagesCompleted;
	}

	public class Data
	{
		public int days;

		public Statistics statistics = new Statistics();

		public Dictionary<string, int> ints = new Dictionary<string, int>();

		public int GetInt(string key)
		{
			// A missing key reads as 0 and is not added.
			return ints.TryGetValue(key, out int value) ? value : 0;
		}
	}

	public static GameData current = new GameData();

	public static GameData instance => current;

	public string advId;

	public string networkId;

	public Dictionary<string, Data> data = new Dictionary<string, Data>();

	private static string FilePath => Path.Combine(Application.persistentDataPath, "gamedata.json");

	public Data GetData(string key)
	{
		// For a missing key a new Data is stored and returned, so later calls get the same object.
		if (!data.TryGetValue(key, out Data d))
			data[key] = d = new Data();
		return d;
	}

	public void LoadFromFile(bool log)
	{
		// When there is no file, the current data stays as it is.
		if (File.Exists(FilePath))
			data = JsonSerializer.Deserialize<Dictionary<string, Data>>(File.ReadAllText(FilePath), DataSaver.options);
		if (log)
			Debug.Log("GameData loaded from " + FilePath);
	}

	public void SaveToFile(bool log)
	{
		File.WriteAllText(FilePath, JsonSerializer.Serialize(data, DataSaver.options));
		if (log)
			Debug.Log("GameData saved to " + FilePath);
	}
}
