/*
 * Stand-in for Unity: time, input, application, screen, cursor, resources and JsonUtility. What a
 * player would see or hear (a URL opened, the quit, the cursor, the screen mode) is printed as one
 * line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Escape
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        LinuxPlayer
    }

    public enum FullScreenMode
    {
        ExclusiveFullScreen,
        FullScreenWindow,
        MaximizedWindow,
        Windowed
    }

    public enum CursorMode
    {
        Auto
    }

    public static class Time
    {
        internal static double tiempo;

        /// <summary>
        /// Scaled seconds since the start, at the beginning of this frame.
        /// </summary>
        public static float time
        {
            get { return (float)tiempo; }
        }

        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Input
    {
        internal static Vector3 posicionRaton;
        internal static bool clic;
        internal static Vector2 rueda;
        internal static KeyCode tecla;

        internal static void Limpiar()
        {
            clic = false;
            rueda = Vector2.zero;
            tecla = KeyCode.None;
        }

        public static Vector3 mousePosition
        {
            get { return posicionRaton; }
        }

        public static Vector2 mouseScrollDelta
        {
            get { return rueda; }
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only the left button is reported, so buttons 1 and 2 are always false here. Unity
            // reports the right and middle buttons too.
            return button == 0 && clic;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && tecla == key;
        }

        /// <summary>
        /// "Mouse ScrollWheel" gives a tenth of the wheel's notches; other axes rest at 0.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            // An axis name that is not defined also gives 0 here. Unity throws an
            // ArgumentException for it.
            return axisName == "Mouse ScrollWheel" ? rueda.y * 0.1f : 0f;
        }
    }

    public static class Application
    {
        /// <summary>
        /// The folder named by BATALLA_NAVAL_DATOS, else ~/.local/share/BatallaNaval.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string ruta = Environment.GetEnvironmentVariable("BATALLA_NAVAL_DATOS");
                if (string.IsNullOrEmpty(ruta))
                {
                    ruta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "BatallaNaval");
                }
                Directory.CreateDirectory(ruta);
                return ruta;
            }
        }

        public static RuntimePlatform platform
        {
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }

        public static void OpenURL(string url)
        {
            Reproductor.Decir("url: " + url);
        }

        /// <summary>
        /// The game quits at the end of this frame.
        /// </summary>
        public static void Quit()
        {
            Reproductor.Decir("quit");
            Reproductor.salirPedido = true;
        }
    }

    public static class Screen
    {
        internal static FullScreenMode modo = FullScreenMode.FullScreenWindow;

        public static FullScreenMode fullScreenMode
        {
            get { return modo; }
            set
            {
                modo = value;
                Reproductor.Decir("screen mode: " + value);
            }
        }
    }

    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            // The hotspot and cursor mode are ignored. Unity places the cursor image by its
            // hotspot.
            Reproductor.Decir("cursor: " + (texture == null ? "default" : texture.name));
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return path != null && Reproductor.recursos.TryGetValue(path, out Object recurso) ? recurso : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions opciones = new JsonSerializerOptions { IncludeFields = true };

        private static IEnumerable<FieldInfo> Campos(Type tipo)
        {
            foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Readonly fields pass this filter, and nested values go to System.Text.Json,
                // which also writes their public properties and skips their private
                // [SerializeField] fields. Unity leaves out readonly fields and properties and
                // keeps serialized private fields at every level.
                if ((campo.IsPublic || campo.IsDefined(typeof(SerializeField))) && !campo.IsNotSerialized)
                {
                    yield return campo;
                }
            }
        }

        public static string ToJson(object obj)
        {
            JsonObject json = new JsonObject();
            foreach (FieldInfo campo in Campos(obj.GetType()))
            {
                json[campo.Name] = JsonSerializer.SerializeToNode(campo.GetValue(obj), campo.FieldType, opciones);
            }
            return json.ToJsonString();
        }

        /// <summary>
        /// Makes the object without calling a constructor and fills the fields the text names;
        /// text that is not a JSON object of those fields throws ArgumentException, as in Unity.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            try
            {
                using JsonDocument documento = JsonDocument.Parse(json);
                if (documento.RootElement.ValueKind != JsonValueKind.Object)
                {
                    throw new ArgumentException("JSON must represent an object type.");
                }
                object obj = RuntimeHelpers.GetUninitializedObject(typeof(T));
                foreach (FieldInfo campo in Campos(typeof(T)))
                {
                    if (documento.RootElement.TryGetProperty(campo.Name, out JsonElement valor))
                    {
                        campo.SetValue(obj, valor.Deserialize(campo.FieldType, opciones));
                    }
                }
                return (T)obj;
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }
    }
}
