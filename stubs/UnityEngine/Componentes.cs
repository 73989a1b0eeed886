/*
 * Stand-in for Unity: the built-in components and assets that the scripts use. There is no
 * renderer and no audio device: the camera looks straight down with one screen pixel a world unit,
 * a sound played is printed as one line, and a particle system is alive for a set time after it
 * is enabled.
 */
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
    }

    public class Gradient
    {
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Animator : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        /// <summary>
        /// The clip is not played, and both volumeScale and the source's volume are ignored,
        /// whereas Unity plays the clip at a loudness scaled by them.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Reproductor.Decir("sound: " + (clip == null ? "none" : clip.name));
        }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Seconds its particles live after it is enabled.
        /// </summary>
        public float duracion = 1f;
        private float inicio;

        internal override void AlActivarse()
        {
            inicio = Time.time;
        }

        /// <summary>
        /// withChildren is ignored and no particles are counted: the system reads as alive for
        /// duracion seconds after activation, whereas Unity checks for live particles in the system
        /// and, by default, in its children.
        /// </summary>
        public bool IsAlive(bool withChildren = true)
        {
            return Time.time - inicio < duracion;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first active, enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Reproductor.TodosLosObjetos())
                {
                    Camera camara = go.GetComponent<Camera>();
                    if (go.tag == "MainCamera" && camara != null && camara.isActiveAndEnabled)
                    {
                        return camara;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// A ray straight down from the camera's height through the world point (x, z) under the
        /// screen point (x, y).
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            // pos.z and the camera's x and z position and rotation are ignored, whereas Unity
            // casts the ray through the camera's own view and projection.
            return new Ray(new Vector3(pos.x, transform.position.y, pos.y), Vector3.down);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x, position.z, transform.position.y - position.y);
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest active box collider along the ray (boxes are taken as not rotated).
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = new RaycastHit();
            float mejor = maxDistance;
            foreach (GameObject go in Reproductor.TodosLosObjetos())
            {
                BoxCollider caja = go.GetComponent<BoxCollider>();
                if (caja == null || !caja.enabled || !go.activeInHierarchy)
                {
                    continue;
                }
                Vector3 escala = go.transform.lossyScale;
                Vector3 centro = go.transform.position + Vector3.Scale(caja.center, escala);
                Vector3 medio = Vector3.Scale(caja.size, escala) / 2f;
                // A ray that starts inside a box hits it here at distance 0, whereas Unity's
                // Raycast does not detect a collider that contains the ray's origin.
                if (Cortar(ray, centro, medio, out float distancia) && distancia <= mejor)
                {
                    mejor = distancia;
                    hitInfo.collider = caja;
                }
            }
            return hitInfo.collider != null;
        }

        private static bool Cortar(Ray ray, Vector3 centro, Vector3 medio, out float distancia)
        {
            float entrada = 0f;
            float salida = float.PositiveInfinity;
            float[] origen = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direccion = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] c = { centro.x, centro.y, centro.z };
            float[] m = { Math.Abs(medio.x), Math.Abs(medio.y), Math.Abs(medio.z) };
            for (int i = 0; i < 3; i++)
            {
                float minimo = c[i] - m[i];
                float maximo = c[i] + m[i];
                if (Math.Abs(direccion[i]) < 1e-8f)
                {
                    if (origen[i] < minimo || origen[i] > maximo)
                    {
                        distancia = 0;
                        return false;
                    }
                    continue;
                }
                float t1 = (minimo - origen[i]) / direccion[i];
                float t2 = (maximo - origen[i]) / direccion[i];
                entrada = Math.Max(entrada, Math.Min(t1, t2));
                salida = Math.Min(salida, Math.Max(t1, t2));
            }
            distancia = entrada;
            return entrada <= salida;
        }
    }
}
