/*
 * Stand-in for Unity: events, UI widgets, TextMesh Pro text and the scene manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        private readonly List<UnityAction> oyentes = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            oyentes.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction oyente in oyentes.ToArray())
            {
                oyente();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> oyentes = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            oyentes.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> oyente in oyentes.ToArray())
            {
                oyente(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float valor;
        public float minValue = 0f;
        public float maxValue = 1f;

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        /// <summary>
        /// A new value, kept between the ends, calls the listeners.
        /// </summary>
        public float value
        {
            get { return valor; }
            set
            {
                float nuevo = Mathf.Clamp(value, minValue, maxValue);
                if (nuevo != valor)
                {
                    valor = nuevo;
                    onValueChanged.Invoke(nuevo);
                }
            }
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Called once a scene is built and its objects are awake.
        /// </summary>
        public static UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// The scene the host registered under that name replaces this one at the end of the
        /// frame; objects kept by DontDestroyOnLoad stay.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Reproductor.escenaPendiente = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene(Reproductor.escenaActiva);
        }
    }
}
