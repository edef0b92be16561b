using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
	// Does what Unity's asset database does for the game: one JSON file per ScriptableObject asset,
	// {"type": "<full class name>", "fields": {...}}; a field that holds an asset names the other asset's file.
	// Art is a blank placeholder: a Sprite field gets a blank sprite, a GameObject or component field an empty
	// object, one per name, any other engine object (material, texture, clip) a blank one.
	public class AssetLoader
	{
		private class AssetReference : JsonConverter
		{
			private readonly AssetLoader _loader;
			public AssetReference(AssetLoader loader) { _loader = loader; }
			public override bool CanConvert(Type t) { return typeof(Object).IsAssignableFrom(t); }
			public override bool CanWrite { get { return false; } }
			public override void WriteJson(JsonWriter w, object v, JsonSerializer s) { throw new NotSupportedException(); }

			public override object ReadJson(JsonReader reader, Type type, object existing, JsonSerializer s)
			{
				if (reader.TokenType == JsonToken.Null) return null;
				var name = (string)reader.Value;
				if (typeof(ScriptableObject).IsAssignableFrom(type)) return _loader.Get(name);
				if (type == typeof(Sprite)) {
					var sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
					sprite.name = name;
					return sprite;
				}
				if (type == typeof(GameObject)) return _loader.Placeholder(name);
				if (typeof(Component).IsAssignableFrom(type)) {
					var prefab = _loader.Placeholder(name);
					return prefab.GetComponent(type) ?? prefab.AddComponent(type);
				}
				var blank = (Object)Activator.CreateInstance(type, true);
				blank.name = name;
				return blank;
			}
		}

		private readonly string _dir;
		private readonly Dictionary<string, ScriptableObject> _assets = new Dictionary<string, ScriptableObject>();
		private readonly JsonSerializer _serializer;
		private GameObject _placeholders;

		public AssetLoader(string dir)
		{
			_dir = dir;
			_serializer = JsonSerializer.Create(new JsonSerializerSettings {
				ContractResolver = new JsonUtility.FieldsOnly(),
				ObjectCreationHandling = ObjectCreationHandling.Replace,
				Converters = { new AssetReference(this) },
			});
		}

		public IEnumerable<ScriptableObject> LoadAll()
		{
			return Directory.GetFiles(_dir, "*.json").OrderBy(f => f, StringComparer.Ordinal).Select(f => Get(Path.GetFileName(f))).ToList();
		}

		public ScriptableObject Get(string fileName)
		{
			ScriptableObject asset;
			if (_assets.TryGetValue(fileName, out asset)) return asset;

			var json = JObject.Parse(File.ReadAllText(Path.Combine(_dir, fileName)));
			var typeName = (string)json["type"];
			var type = typeof(Zalvevex.BootStrapper).Assembly.GetType(typeName) ?? typeof(Object).Assembly.GetType(typeName);
			if (type == null) throw new InvalidOperationException(fileName + ": no class " + typeName);

			asset = ScriptableObject.CreateInstance(type);
			asset.name = Path.GetFileNameWithoutExtension(fileName);
			_assets[fileName] = asset;
			var fields = json["fields"];
			if (fields != null) {
				using (var reader = fields.CreateReader()) _serializer.Populate(reader, asset);
			}
			return asset;
		}

		// The prefab of that name: assets that name the same prefab share it, as they share it in Unity.
		private GameObject Placeholder(string name)
		{
			if (_placeholders == null) {
				_placeholders = new GameObject("Placeholders");
				_placeholders.SetActive(false);
			}
			var found = _placeholders.transform.Find(name);
			if (found != null) return found.gameObject;
			var go = new GameObject(name);
			go.transform.SetParent(_placeholders.transform);
			return go;
		}
	}
}
