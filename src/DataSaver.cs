/*
 * Saves values as JSON strings in PlayerPrefs under a key and reads them back.
 */
using System.Text.Json;
using UnityEngine;

public static class DataSaver
{
	/// <summary>
	/// IncludeFields makes public fields serialize, which field-only classes such as GameData.Data
	/// need.
	/// </summary>
	public static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	// Data never saved comes back as a new object.
	public static T Get<T>(string key) where T : new()
	{
		return PlayerPrefs.HasKey(key) ? JsonSerializer.Deserialize<T>(PlayerPrefs.GetString(key), options) : new T();
	}

	public static void Set<T>(string key, T value)
	{
		PlayerPrefs.SetString(key, JsonSerializer.Serialize(value, options));
		PlayerPrefs.Save();
	}
}
