/*
 * Stand-in for Unity: the player loop that Unity runs for a game, and the members a host uses to
 * drive it (register scenes and prefabs, feed one frame of input, run a frame, close). A frame
 * advances the scaled time, calls Start where due, then Update, then resumes coroutines, and at its
 * end destroys what was destroyed, quits or loads the next scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Reproductor
    {
        internal static readonly List<GameObject> raices = new List<GameObject>();
        internal static readonly List<Object> porDestruir = new List<Object>();
        internal static readonly List<Coroutine> corrutinas = new List<Coroutine>();
        internal static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> recursos = new Dictionary<string, Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        internal static bool creandoAssets;
        internal static bool construyendoEscena;
        internal static bool salirPedido;
        internal static string escenaPendiente;
        internal static string escenaActiva = "";
        private static int fotograma;

        /// <summary>
        /// Real seconds a frame lasts; Time.deltaTime is this times Time.timeScale.
        /// </summary>
        public const float DuracionFotograma = 1f / 60f;

        /// <summary>
        /// True once the game has quit, through Application.Quit or Cerrar.
        /// </summary>
        public static bool Salio { get; private set; }

        /// <summary>
        /// Every error a script raised, as Unity's console would list it.
        /// </summary>
        public static readonly List<string> Errores = new List<string>();

        /// <summary>
        /// Forgets every object, scene, resource and input and starts the clock and Random anew.
        /// </summary>
        public static void Reiniciar(int semilla)
        {
            foreach (GameObject raiz in raices.ToList())
            {
                Destruir(raiz);
            }
            raices.Clear();
            porDestruir.Clear();
            corrutinas.Clear();
            escenas.Clear();
            recursos.Clear();
            Errores.Clear();
            salirPedido = false;
            Salio = false;
            escenaPendiente = null;
            escenaActiva = "";
            fotograma = 0;
            Time.tiempo = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            Input.posicionRaton = Vector3.zero;
            Input.Limpiar();
            Screen.modo = FullScreenMode.FullScreenWindow;
            SceneManager.sceneLoaded = null;
            Random.InitState(semilla);
        }

        public static void RegistrarEscena(string nombre, Action construir)
        {
            escenas[nombre] = construir;
        }

        public static void RegistrarRecurso(string ruta, Object recurso)
        {
            recursos[ruta] = recurso;
        }

        /// <summary>
        /// Builds a prefab: objects made inside are assets, outside every scene, until copied.
        /// </summary>
        public static T ComoAsset<T>(Func<T> construir)
        {
            creandoAssets = true;
            try
            {
                return construir();
            }
            finally
            {
                creandoAssets = false;
            }
        }

        /// <summary>
        /// Input for the next frame only (the mouse position stays).
        /// </summary>
        public static void Entrada(Vector3? raton = null, bool clic = false, float rueda = 0, KeyCode tecla = KeyCode.None)
        {
            if (raton.HasValue)
            {
                Input.posicionRaton = raton.Value;
            }
            Input.clic = clic;
            Input.rueda = new Vector2(0, rueda);
            Input.tecla = tecla;
        }

        /// <summary>
        /// Only Start and Update are sent to scripts here. Unity also calls FixedUpdate and
        /// LateUpdate every frame, and no script receives those in this stub.
        /// </summary>
        public static void Fotograma()
        {
            fotograma++;
            Time.deltaTime = DuracionFotograma * Time.timeScale;
            Time.tiempo += Time.deltaTime;
            List<MonoBehaviour> lista = new List<MonoBehaviour>();
            foreach (GameObject raiz in raices)
            {
                Reunir(raiz, lista);
            }
            foreach (MonoBehaviour mb in lista)
            {
                if (!mb.iniciado && mb.despierto && mb.isActiveAndEnabled && !mb.destruido)
                {
                    mb.iniciado = true;
                    Llamar(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in lista)
            {
                if (mb.iniciado && mb.isActiveAndEnabled && !mb.destruido)
                {
                    Llamar(mb, "Update");
                }
            }
            foreach (Coroutine c in corrutinas.ToList())
            {
                if (c.ultimoFotograma != fotograma && corrutinas.Contains(c) && Lista(c))
                {
                    Avanzar(c);
                }
            }
            FinDeFotograma();
        }

        /// <summary>
        /// Closing the player's window: every script gets OnApplicationQuit.
        /// </summary>
        public static void Cerrar()
        {
            foreach (GameObject go in TodosLosObjetos().ToList())
            {
                if (go.activeInHierarchy)
                {
                    foreach (MonoBehaviour mb in go.componentes.OfType<MonoBehaviour>().ToList())
                    {
                        Llamar(mb, "OnApplicationQuit");
                    }
                }
            }
            Salio = true;
        }

        private static void Reunir(GameObject go, List<MonoBehaviour> lista)
        {
            if (!go.activo)
            {
                return;
            }
            foreach (Component c in go.componentes)
            {
                if (c is MonoBehaviour mb)
                {
                    lista.Add(mb);
                }
            }
            foreach (Transform hijo in go.transform.hijos)
            {
                Reunir(hijo.gameObject, lista);
            }
        }

        private static void FinDeFotograma()
        {
            while (porDestruir.Count > 0)
            {
                List<Object> lote = porDestruir.ToList();
                porDestruir.Clear();
                foreach (Object obj in lote)
                {
                    Destruir(obj);
                }
            }
            if (salirPedido)
            {
                salirPedido = false;
                Cerrar();
            }
            if (escenaPendiente != null)
            {
                string nombre = escenaPendiente;
                escenaPendiente = null;
                CargarEscena(nombre);
            }
            Input.Limpiar();
        }

        internal static void CargarEscena(string nombre)
        {
            if (!escenas.TryGetValue(nombre, out Action construir))
            {
                Error("Scene '" + nombre + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject raiz in raices.ToList())
            {
                if (!raiz.persistente)
                {
                    Destruir(raiz);
                }
            }
            int antes = raices.Count;
            construyendoEscena = true;
            try
            {
                construir();
            }
            finally
            {
                construyendoEscena = false;
            }
            escenaActiva = nombre;
            Decir("scene: " + nombre);
            foreach (GameObject raiz in raices.Skip(antes).ToList())
            {
                Activar(raiz);
            }
            SceneManager.sceneLoaded?.Invoke(new Scene(nombre), LoadSceneMode.Single);
        }

        /// <summary>
        /// Objects are only marked as destroyed and unlinked, and no OnDisable or OnDestroy reaches
        /// their scripts, both here and when a scene is unloaded. Unity sends OnDisable to enabled
        /// scripts and OnDestroy to awakened ones of any object it destroys.
        /// </summary>
        private static void Destruir(Object obj)
        {
            if (obj.destruido)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform hijo in go.transform.hijos.ToList())
                {
                    Destruir(hijo.gameObject);
                }
                foreach (Component c in go.componentes)
                {
                    c.destruido = true;
                }
                go.destruido = true;
                if (go.transform.parent != null)
                {
                    go.transform.parent.hijos.Remove(go.transform);
                }
                raices.Remove(go);
                corrutinas.RemoveAll(c => ReferenceEquals(c.dueno.gameObject, go) || c.dueno.destruido);
            }
            else if (obj is Component componente && !(obj is Transform))
            {
                componente.destruido = true;
                componente.gameObject.componentes.Remove(componente);
                corrutinas.RemoveAll(c => ReferenceEquals(c.dueno, componente));
            }
            else
            {
                obj.destruido = true;
            }
        }

        internal static IEnumerable<GameObject> TodosLosObjetos()
        {
            Stack<GameObject> pendientes = new Stack<GameObject>(Enumerable.Reverse(raices.ToList()));
            while (pendientes.Count > 0)
            {
                GameObject go = pendientes.Pop();
                yield return go;
                for (int i = go.transform.hijos.Count - 1; i >= 0; i--)
                {
                    pendientes.Push(go.transform.hijos[i].gameObject);
                }
            }
        }

        /// <summary>
        /// Awake and OnEnable (Awake only once) for every component of an object that has just
        /// become active in the hierarchy, and its active children.
        /// </summary>
        internal static void Activar(GameObject go)
        {
            if (construyendoEscena || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.componentes.ToList())
            {
                if (!c.destruido)
                {
                    c.AlActivarse();
                }
            }
            foreach (Transform hijo in go.transform.hijos.ToList())
            {
                Activar(hijo.gameObject);
            }
        }

        /// <summary>
        /// Coroutines stop with their object's activity in the hierarchy.
        /// </summary>
        internal static void DetenerCorrutinas()
        {
            corrutinas.RemoveAll(c => !c.dueno.gameObject.activeInHierarchy);
        }

        internal static void Llamar(MonoBehaviour mb, string nombre)
        {
            Type tipo = mb.GetType();
            if (!metodos.TryGetValue((tipo, nombre), out MethodInfo metodo))
            {
                metodo = tipo.GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                metodos[(tipo, nombre)] = metodo;
            }
            if (metodo == null)
            {
                return;
            }
            try
            {
                // A message method that returns IEnumerator, such as a coroutine Start, is
                // invoked, but its enumerator is dropped, so none of its body runs. Unity runs
                // such a Start as a coroutine.
                metodo.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Error(e.InnerException);
            }
        }

        internal static Coroutine Empezar(MonoBehaviour dueno, IEnumerator rutina)
        {
            Coroutine c = new Coroutine { dueno = dueno, rutina = rutina };
            if (!dueno.gameObject.activeInHierarchy)
            {
                Error("Coroutine couldn't be started because the game object '" + dueno.name + "' is inactive!");
                return c;
            }
            corrutinas.Add(c);
            Avanzar(c);
            return c;
        }

        private static bool Lista(Coroutine c)
        {
            object espera = c.rutina.Current;
            if (espera is WaitForSeconds)
            {
                return Time.tiempo >= c.fin - 1e-6;
            }
            if (espera is WaitUntil w)
            {
                return w.condicion();
            }
            // Any other yielded value resumes the routine on the next frame, including a nested
            // coroutine or IEnumerator, WaitWhile, WaitForEndOfFrame and WaitForSecondsRealtime.
            // Unity instead waits for the nested routine to finish, or for the condition, moment
            // or real time that the value names.
            return true;
        }

        private static void Avanzar(Coroutine c)
        {
            c.ultimoFotograma = fotograma;
            bool sigue;
            try
            {
                sigue = c.rutina.MoveNext();
            }
            catch (Exception e)
            {
                Error(e);
                sigue = false;
            }
            if (!sigue)
            {
                corrutinas.Remove(c);
            }
            else if (c.rutina.Current is WaitForSeconds espera)
            {
                c.fin = Time.tiempo + espera.segundos;
            }
        }

        internal static T Copiar<T>(T original, Vector3 posicion, Quaternion rotacion, Transform padre) where T : Object
        {
            GameObject fuente = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> mapa = new Dictionary<Object, Object>();
            List<Component> pares = new List<Component>();
            GameObject copia = CopiarObjeto(fuente, mapa, pares);
            copia.name = fuente.name + "(Clone)";
            foreach (Component componente in pares)
            {
                CopiarCampos(componente, (Component)mapa[componente], mapa);
            }
            if (padre != null)
            {
                copia.transform.Colgar(padre);
            }
            else
            {
                raices.Add(copia);
            }
            copia.transform.position = posicion;
            copia.transform.rotation = rotacion;
            Activar(copia);
            return (T)mapa[original];
        }

        private static GameObject CopiarObjeto(GameObject fuente, Dictionary<Object, Object> mapa, List<Component> pares)
        {
            GameObject go = new GameObject(fuente.name, false);
            go.tag = fuente.tag;
            go.activo = fuente.activo;
            go.transform.localPosition = fuente.transform.localPosition;
            go.transform.localRotation = fuente.transform.localRotation;
            go.transform.localScale = fuente.transform.localScale;
            mapa[fuente] = go;
            mapa[fuente.transform] = go.transform;
            foreach (Component componente in fuente.componentes)
            {
                if (componente is Transform || componente.destruido)
                {
                    continue;
                }
                Component nuevo = (Component)Activator.CreateInstance(componente.GetType(), true);
                nuevo.gameObject = go;
                if (componente is Behaviour b)
                {
                    ((Behaviour)nuevo).habilitado = b.enabled;
                }
                go.componentes.Add(nuevo);
                mapa[componente] = nuevo;
                pares.Add(componente);
            }
            foreach (Transform hijo in fuente.transform.hijos)
            {
                CopiarObjeto(hijo.gameObject, mapa, pares).transform.Colgar(go.transform);
            }
            return go;
        }

        /// <summary>
        /// Copies the fields Unity serializes (public or [SerializeField]); references into the
        /// copied hierarchy, also inside arrays, point at the copies.
        /// </summary>
        private static void CopiarCampos(Component fuente, Component destino, Dictionary<Object, Object> mapa)
        {
            for (Type tipo = fuente.GetType(); tipo != typeof(MonoBehaviour) && tipo != typeof(Behaviour) && tipo != typeof(Component); tipo = tipo.BaseType)
            {
                foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((campo.IsPublic || campo.IsDefined(typeof(SerializeField))) && !campo.IsNotSerialized && !campo.IsInitOnly
                        && Convertir(campo.GetValue(fuente), mapa, out object valor))
                    {
                        campo.SetValue(destino, valor);
                    }
                }
            }
        }

        private static bool Convertir(object valor, Dictionary<Object, Object> mapa, out object resultado)
        {
            resultado = valor;
            if (valor is Object obj)
            {
                resultado = mapa.TryGetValue(obj, out Object copia) ? copia : obj;
                return true;
            }
            if (valor is Array arreglo)
            {
                Array nuevo = Array.CreateInstance(arreglo.GetType().GetElementType(), arreglo.Length);
                for (int i = 0; i < arreglo.Length; i++)
                {
                    Convertir(arreglo.GetValue(i), mapa, out object elemento);
                    nuevo.SetValue(elemento, i);
                }
                resultado = nuevo;
                return true;
            }
            // A List or an instance of a [Serializable] class is kept as the same reference, so
            // the clone shares it with the original, and references to copied objects inside it
            // are not remapped. Unity's Instantiate gives the clone its own copy, with those
            // references pointing at the copies.
            return valor == null || valor is ValueType || valor is string || valor.GetType().IsDefined(typeof(SerializableAttribute), false);
        }

        internal static void Decir(string linea)
        {
            Console.WriteLine(linea);
        }

        internal static void Error(object error)
        {
            string texto = error is Exception e ? e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace : error.ToString();
            Errores.Add(texto);
            Decir("error: " + texto.Split(Environment.NewLine)[0]);
        }
    }
}
