// Stand-in for the Unity engine, not a rebuild of it: WWW loads a file:// or http:// URL, and an
// AssetBundle is a small JSON text that names, for each asset, its components and their fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !predicate(); }
        }
    }

    // loads the whole URL before it returns
    public class WWW
    {
        public byte[] bytes { get; private set; }
        // null on success
        public string error { get; private set; }
        public bool isDone { get; private set; }

        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    bytes = File.ReadAllBytes(uri.LocalPath);
                }
                else
                {
                    using HttpClient client = new HttpClient();
                    HttpResponseMessage response = client.GetAsync(uri).Result;
                    if (response.IsSuccessStatusCode)
                        bytes = response.Content.ReadAsByteArrayAsync().Result;
                    else
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
            isDone = true;
        }

        // like Unity, null while a bundle with the same files is loaded
        public AssetBundle assetBundle
        {
            get
            {
                if (!AssetBundle.loaded.Add(Convert.ToBase64String(bytes)))
                {
                    Debug.Log("The AssetBundle can't be loaded because another AssetBundle with the same files is already loaded.");
                    return null;
                }
                return new AssetBundle(bytes);
            }
        }
    }

    // e.g. {"CrossPromoPrefab": {"BundleScript": {"crossPromotions": [{"appID": 7, "packagename": "com.example.seven", "appIcon": {"name": "seven"}}]}}}
    public class AssetBundle
    {
        // the files of each bundle loaded; nothing here unloads one
        internal static readonly HashSet<string> loaded = new HashSet<string>();
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        readonly JsonElement assets;

        internal AssetBundle(byte[] bytes)
        {
            assets = JsonDocument.Parse(bytes).RootElement;
        }

        // builds the GameObject of that name with its components
        public T LoadAsset<T>(string name) where T : Object
        {
            // Each call builds a new GameObject, whereas Unity returns the same loaded asset.
            GameObject asset = new GameObject(name);
            // A name not in the bundle throws here, whereas Unity's LoadAsset returns null.
            foreach (JsonProperty component in assets.GetProperty(name).EnumerateObject())
            {
                Type type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(component.Name)).First(found => found != null);
                Component script = asset.AddComponent(type);
                foreach (JsonProperty field in component.Value.EnumerateObject())
                {
                    FieldInfo info = type.GetField(field.Name);
                    info.SetValue(script, field.Value.Deserialize(info.FieldType, options));
                }
            }
            return asset as T;
        }
    }
}
