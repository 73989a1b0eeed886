/*
 * Stand-in for Unity: the transform hierarchy. Each transform keeps its local position, rotation
 * and scale; world values go through the parent chain.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        private Vector3 posicionLocal = Vector3.zero;
        private Quaternion rotacionLocal = Quaternion.identity;
        private Vector3 escalaLocal = Vector3.one;
        private Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return padre; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return padre == null ? this : padre.root; }
        }

        public int childCount
        {
            get { return hijos.Count; }
        }

        public Transform GetChild(int index)
        {
            return hijos[index];
        }

        public Vector3 localPosition
        {
            get { return posicionLocal; }
            set { posicionLocal = value; }
        }

        public Quaternion localRotation
        {
            get { return rotacionLocal; }
            set { rotacionLocal = value; }
        }

        public Vector3 localScale
        {
            get { return escalaLocal; }
            set { escalaLocal = value; }
        }

        public Vector3 lossyScale
        {
            // World scale here multiplies the parents' local scales axis by axis and ignores every
            // rotation, while Unity derives lossyScale from the world matrix, so a rotated child
            // under a non-uniformly scaled parent can read differently in this stub.
            get { return padre == null ? escalaLocal : Vector3.Scale(padre.lossyScale, escalaLocal); }
        }

        public Vector3 position
        {
            get { return padre == null ? posicionLocal : padre.position + padre.rotation * Vector3.Scale(padre.lossyScale, posicionLocal); }
            set
            {
                if (padre == null)
                {
                    posicionLocal = value;
                }
                else
                {
                    Vector3 escala = padre.lossyScale;
                    Vector3 p = Quaternion.Inverse(padre.rotation) * (value - padre.position);
                    posicionLocal = new Vector3(p.x / escala.x, p.y / escala.y, p.z / escala.z);
                }
            }
        }

        public Quaternion rotation
        {
            get { return padre == null ? rotacionLocal : padre.rotation * rotacionLocal; }
            set { rotacionLocal = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        /// <summary>
        /// Keeps the world position, rotation and scale, as Unity's SetParent does by default.
        /// </summary>
        public void SetParent(Transform nuevoPadre)
        {
            SetParent(nuevoPadre, true);
        }

        public void SetParent(Transform nuevoPadre, bool worldPositionStays)
        {
            Vector3 posicion = position;
            Quaternion giro = rotation;
            Vector3 escala = lossyScale;
            bool activoAntes = gameObject.activeInHierarchy;
            if (padre != null)
            {
                padre.hijos.Remove(this);
            }
            else
            {
                Reproductor.raices.Remove(gameObject);
            }
            // Nothing here stops a transform from becoming its own parent or a child of its own
            // descendant, whereas Unity refuses such a parent; a loop like that would make root
            // recurse without end.
            padre = nuevoPadre;
            if (padre != null)
            {
                padre.hijos.Add(this);
            }
            else if (!gameObject.esAsset)
            {
                Reproductor.raices.Add(gameObject);
            }
            if (worldPositionStays)
            {
                position = posicion;
                rotation = giro;
                Vector3 escalaPadre = padre == null ? Vector3.one : padre.lossyScale;
                escalaLocal = new Vector3(escala.x / escalaPadre.x, escala.y / escalaPadre.y, escala.z / escalaPadre.z);
            }
            if (!activoAntes && gameObject.activeInHierarchy)
            {
                Reproductor.Activar(gameObject);
            }
            else if (activoAntes && !gameObject.activeInHierarchy)
            {
                Reproductor.DetenerCorrutinas();
            }
        }

        /// <summary>
        /// Hangs a new copy under its parent, keeping its local values.
        /// </summary>
        internal void Colgar(Transform nuevoPadre)
        {
            padre = nuevoPadre;
            padre.hijos.Add(this);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direccion = worldPosition - position;
            if (direccion.sqrMagnitude > 1e-10f)
            {
                rotation = Quaternion.LookRotation(direccion, Vector3.up);
            }
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion giro = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                rotacionLocal = rotacionLocal * giro;
            }
            else
            {
                rotation = giro * rotation;
            }
        }
    }
}
