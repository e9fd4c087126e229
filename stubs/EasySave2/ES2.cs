// Stand-in for the Easy Save 2 plug-in's static ES2 class, plain: one JSON file per key in
// <Application.persistentDataPath>/ES2/, so saved values survive a restart. Enums are written by
// name; on load, list items and dictionary entries that no longer fit their type (a renamed or
// removed enum name) are skipped and the rest is kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

public static class ES2
{
	static readonly JsonSerializerOptions options = new JsonSerializerOptions {
		Converters = { new JsonStringEnumConverter() },
		NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals
	};

	static string Folder { get { return Path.Combine(Application.persistentDataPath, "ES2"); } }

	// Every character outside [A-Za-z0-9._-] becomes %XX, so distinct keys get distinct files.
	static string FileOf(string key)
	{
		var sb = new StringBuilder();
		foreach (char c in key) {
			if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '.' || c == '-' || c == '_') sb.Append(c);
			else sb.Append('%').Append(((int)c).ToString("X2", CultureInfo.InvariantCulture));
		}
		return Path.Combine(Folder, sb.ToString() + ".json");
	}

	static void Write(string key, string json)
	{
		Directory.CreateDirectory(Folder);
		File.WriteAllText(FileOf(key), json);
	}

	public static void Save<T>(T value, string key) { Write(key, JsonSerializer.Serialize(value, options)); }

	public static void Save<T>(List<T> value, string key) { Write(key, JsonSerializer.Serialize(value, options)); }

	public static void Save<K, V>(Dictionary<K, V> value, string key)
	{
		using var stream = new MemoryStream();
		using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true })) {
			w.WriteStartObject();
			foreach (var pair in value) {
				w.WritePropertyName(Convert.ToString(pair.Key, CultureInfo.InvariantCulture));
				JsonSerializer.Serialize(w, pair.Value, options);
			}
			w.WriteEndObject();
		}
		Write(key, Encoding.UTF8.GetString(stream.ToArray()));
	}

	public static T Load<T>(string key) { return JsonSerializer.Deserialize<T>(File.ReadAllText(FileOf(key)), options); }

	public static List<T> LoadList<T>(string key)
	{
		var list = new List<T>();
		using var doc = JsonDocument.Parse(File.ReadAllText(FileOf(key)));
		foreach (var item in doc.RootElement.EnumerateArray()) {
			if (TryValue(item, out T v)) list.Add(v);
		}
		return list;
	}

	public static Dictionary<K, V> LoadDictionary<K, V>(string key)
	{
		var dict = new Dictionary<K, V>();
		using var doc = JsonDocument.Parse(File.ReadAllText(FileOf(key)));
		foreach (var p in doc.RootElement.EnumerateObject()) {
			if (TryKey(p.Name, out K k) && TryValue(p.Value, out V v)) dict[k] = v;
		}
		return dict;
	}

	static bool TryValue<T>(JsonElement e, out T value)
	{
		try { value = e.Deserialize<T>(options); return true; }
		catch (JsonException) { value = default(T); return false; }
	}

	static bool TryKey<K>(string name, out K key)
	{
		key = default(K);
		Type t = typeof(K);
		if (t.IsEnum) {
			if (!Enum.IsDefined(t, name)) return false;
			key = (K)Enum.Parse(t, name);
			return true;
		}
		try { key = (K)Convert.ChangeType(name, t, CultureInfo.InvariantCulture); return true; }
		catch (FormatException) { return false; }
	}

	public static bool Exists(string key) { return File.Exists(FileOf(key)); }

	/// <summary>The persistent data path itself (with or without a final slash) deletes the whole save folder; anything else deletes that key.</summary>
	public static void Delete(string path)
	{
		string root = Application.persistentDataPath.TrimEnd('/', '\\');
		if (path.TrimEnd('/', '\\') == root || path.TrimEnd('/', '\\') == Folder) {
			if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
		} else if (File.Exists(FileOf(path))) {
			File.Delete(FileOf(path));
		}
	}
}
