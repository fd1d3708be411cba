// Stand-in for the Unity engine (UnityEngine): WWW and JsonUtility, handed on to .NET's HTTP client
// and System.Text.Json.
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>A GET in the background. The usual proxy environment variables (http_proxy)
    /// apply, so a setting can point a fixed host name at this machine.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task task;

        public WWW(string url)
        {
            task = Fetch(url);
        }

        public bool isDone => task.IsCompleted;
        public string text { get; private set; } = "";
        /// <summary>Null on success, else the reason, a status that is not 2xx included.</summary>
        public string error { get; private set; }

        async Task Fetch(string url)
        {
            try
            {
                var response = await client.GetAsync(url);
                text = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }

    /// <summary>Unity's rules: public fields only, enums as numbers.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    info =>
                    {
                        foreach (var p in info.Properties.Where(p => !(p.AttributeProvider is FieldInfo)).ToList())
                            info.Properties.Remove(p);
                    }
                }
            }
        };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
