/*
 * Stand-in for Unity: objects, game objects, components and behaviours. Instantiate copies a whole
 * hierarchy, Destroy takes effect at the end of the frame, and a destroyed object compares equal
 * to null, as in Unity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string nombre = "";
        internal bool destruido;

        public string name
        {
            get { return this is Component c ? c.gameObject.nombre : nombre; }
            set
            {
                if (this is Component c)
                {
                    c.gameObject.nombre = value;
                }
                else
                {
                    nombre = value;
                }
            }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = a is null || a.destruido;
            bool bNulo = b is null || b.destruido;
            if (aNulo || bNulo)
            {
                return aNulo && bNulo;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !(o == null);
        }

        public override bool Equals(object otro)
        {
            return otro is Object o ? this == o : otro == null && destruido;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Unity's ToString adds the type in parentheses after the name, as in Cube
            // (UnityEngine.GameObject), while this stub returns the name alone.
            return name;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Reproductor.Copiar(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Reproductor.Copiar(original, position, rotation, parent);
        }

        public static void Destroy(Object obj)
        {
            if (!(obj is null))
            {
                Reproductor.porDestruir.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            // Passing a child makes its whole root hierarchy persist here, whereas Unity keeps
            // only root objects and warns when given a child.
            go.transform.root.gameObject.persistente = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>(false);
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            List<T> encontrados = new List<T>();
            foreach (GameObject go in Reproductor.TodosLosObjetos())
            {
                if (includeInactive || go.activeInHierarchy)
                {
                    foreach (Component c in go.componentes)
                    {
                        if (c is T t && !c.destruido)
                        {
                            encontrados.Add(t);
                        }
                    }
                }
            }
            return encontrados.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true;
        internal bool esAsset;
        internal bool persistente;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, Reproductor.creandoAssets)
        {
            if (!esAsset)
            {
                Reproductor.raices.Add(this);
            }
        }

        internal GameObject(string nombre, bool esAsset)
        {
            name = nombre;
            this.esAsset = esAsset;
            transform = new Transform();
            transform.gameObject = this;
            componentes.Add(transform);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activo; }
        }

        public bool activeInHierarchy
        {
            get { return activo && !esAsset && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool antes = activeInHierarchy;
            activo = value;
            if (!antes && activeInHierarchy)
            {
                Reproductor.Activar(this);
            }
            else if (antes && !activeInHierarchy)
            {
                // No OnDisable is called on the behaviours here, unlike Unity, which calls it on
                // each enabled behaviour when its object leaves the active hierarchy.
                Reproductor.DetenerCorrutinas();
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in componentes)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type tipo)
        {
            Component c = (Component)Activator.CreateInstance(tipo, true);
            c.gameObject = this;
            componentes.Add(c);
            if (!Reproductor.construyendoEscena && activeInHierarchy)
            {
                c.AlActivarse();
            }
            return c;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Reproductor.TodosLosObjetos())
            {
                // The name is matched whole, with no path lookup, whereas Unity's Find also takes
                // a path with slashes to reach a child.
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Called when its object becomes active in the hierarchy (or is created so).
        /// </summary>
        internal virtual void AlActivarse()
        {
        }
    }

    public class Behaviour : Component
    {
        internal bool habilitado = true;

        public bool enabled
        {
            get { return habilitado; }
            set
            {
                bool antes = habilitado;
                // Turning a behaviour off calls nothing here, whereas Unity calls its OnDisable.
                habilitado = value;
                if (!antes && value && !Reproductor.construyendoEscena && gameObject.activeInHierarchy)
                {
                    AlHabilitarse();
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return habilitado && gameObject.activeInHierarchy; }
        }

        internal virtual void AlHabilitarse()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto;
        internal bool iniciado;

        internal override void AlActivarse()
        {
            if (!despierto)
            {
                despierto = true;
                Reproductor.Llamar(this, "Awake");
            }
            if (enabled && !destruido)
            {
                Reproductor.Llamar(this, "OnEnable");
            }
        }

        internal override void AlHabilitarse()
        {
            if (despierto)
            {
                Reproductor.Llamar(this, "OnEnable");
            }
            else
            {
                AlActivarse();
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Reproductor.Empezar(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo metodo = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)metodo.Invoke(this, null));
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            T instancia = new T();
            instancia.name = typeof(T).Name;
            return instancia;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour dueno;
        internal IEnumerator rutina;
        internal int ultimoFotograma;
        internal double fin;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float segundos;

        public WaitForSeconds(float seconds)
        {
            segundos = seconds;
        }
    }

    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> condicion;

        public WaitUntil(Func<bool> predicate)
        {
            condicion = predicate;
        }
    }
}
