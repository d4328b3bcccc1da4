/*
 * Passes Unity's frame, visibility, rendering, GUI and gizmo messages on to public delegate
 * fields, so Lua code can react to them without its own MonoBehaviour. Get finds or adds the
 * component, so repeated calls for one GameObject return the same listener. Each message handler
 * calls its delegate with the owning GameObject only when that delegate is set, and otherwise does
 * nothing.
 */
using SLua;
using UnityEngine;

namespace Funny.Lua
{
    [CustomLuaClass]
    public class GoEventListener : MonoBehaviour
    {
        public delegate void VoidDelegate(GameObject go);
        public delegate void RenderTextureDelegate(GameObject go, RenderTexture src, RenderTexture dest);
        /// <summary>
        /// These are public fields, so assigning one replaces any earlier handler, and setting it
        /// to null stops that message from being passed on.
        /// </summary>
        public VoidDelegate onFixedUpdate, onUpdate, onLateUpdate, start, onPreCull, onBecameVisible,//
            onBecameInvisible, onWillRenderObject, onPreRender, onPostRender, onRenderObject, onGUI,//
            onDrawGizmos;
        /// <summary>
        /// Gets the source and destination textures along with the GameObject; Unity sends
        /// OnRenderImage only to objects with a Camera.
        /// </summary>
        public RenderTextureDelegate onRenderImage;

        void FixedUpdate()
        {
            if (onFixedUpdate != null)
            {
                onFixedUpdate(gameObject);
            }
        }

        void Update() 
        {
            if (onUpdate != null)
            {
                onUpdate(gameObject);
            }
        }

        void LateUpdate() 
        {
            if (onLateUpdate != null) 
            {
                onLateUpdate(gameObject);
            }
        }

        /// <summary>
        /// Unity sends Start once, before the first Update, so a delegate assigned after that point
        /// is never called.
        /// </summary>
        void Start()
        {
            if (start != null)
            {
                start(gameObject);
            }
        }

        /// <summary>
        /// OnPreCull, OnPreRender and OnPostRender reach only objects with a Camera;
        /// OnBecameVisible and OnBecameInvisible need a Renderer.
        /// </summary>
        void OnPreCull()
        {
            if (onPreCull != null)
            {
                onPreCull(gameObject);
            }
        }

        void OnBecameVisible()
        {
            if (onBecameVisible != null)
            {
                onBecameVisible(gameObject);
            }
        }

        void OnBecameInvisible()
        {
            if (onBecameInvisible != null)
            {
                onBecameInvisible(gameObject);
            }
        }

        void OnWillRenderObject()
        {
            if (onWillRenderObject != null)
            {
                onWillRenderObject(gameObject);
            }
        }

        void OnPreRender()
        {
            if (onPreRender != null) 
            {
                onPreRender(gameObject);
            }
        }

        void OnRenderObject()
        {
            if (onRenderObject != null) 
            {
                onRenderObject(gameObject);
            }
        }

        void OnPostRender()
        {
            if (onPostRender != null) 
            {
                onPostRender(gameObject);
            }
        }

        void OnRenderImage(RenderTexture src, RenderTexture dest)
        {
            if (onRenderImage != null)
            {
                onRenderImage(gameObject, src, dest);
            }
        }

        void OnGUI()
        {
            if (onGUI != null) 
            {
                onGUI(gameObject);
            }
        }

        void OnDrawGizmos()
        {
            if (onDrawGizmos != null)
            {
                onDrawGizmos(gameObject);
            }
        }

        /// <summary>
        /// Reuses an existing listener so handlers assigned earlier stay attached; the Transform
        /// overload calls this with its GameObject.
        /// </summary>
        public static GoEventListener Get(GameObject go)
        {
            GoEventListener listener = go.GetComponent<GoEventListener>();

            if (listener == null)
            {
                listener = go.AddComponent<GoEventListener>();
            }

            return listener;
        }

        public static GoEventListener Get(Transform transform)
        {
            return GoEventListener.Get(transform.gameObject);
        }
    }
}
