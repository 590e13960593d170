// Stand-in for the Unity engine: cameras, renderers, canvases and RectTransformUtility (no drawing happens).
using System;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (Object o in EngineLoop.EnumerateSceneObjects(typeof(Camera), false))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.gameObject.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }

        /// <summary>Screen space is world space offset by the camera's position (no projection).</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            return new Vector3(position.x - cam.x, position.y - cam.y, position.z - cam.z);
        }

        /// <summary>
        /// Here z is simply added to the camera's z, whereas Unity treats z as a distance from the
        /// camera and undoes the projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            return new Vector3(position.x + cam.x, position.y + cam.y, position.z + cam.z);
        }
    }

    public class Renderer : Component
    {
        [SerializeField] Material m_SharedMaterial;
        [SerializeField] int m_SortingOrder;
        [NonSerialized] Material m_InstanceMaterial;

        /// <summary>The renderer's own copy of its shared material, made on first use as Unity does.</summary>
        public Material material
        {
            get
            {
                if (Object.IsNull(m_InstanceMaterial))
                {
                    m_InstanceMaterial = m_SharedMaterial != null ? new Material(m_SharedMaterial) : new Material(Shader.Find("Standard"));
                    m_InstanceMaterial.name = (m_SharedMaterial != null ? m_SharedMaterial.name : "Default-Material") + " (Instance)";
                    m_SharedMaterial = m_InstanceMaterial;
                }
                return m_InstanceMaterial;
            }
            set
            {
                m_InstanceMaterial = value;
                m_SharedMaterial = value;
            }
        }

        /// <summary>
        /// Only one material slot exists in this stub: the getter gives a one-element array and the
        /// setter keeps the first element, where Unity keeps every slot.
        /// </summary>
        public Material[] materials { get => new[] { material }; set => material = value != null && value.Length > 0 ? value[0] : null; }

        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
    }

    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;

        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
    }

    public sealed class CanvasRenderer : Component
    {
        [SerializeField] Color m_Color = Color.white;

        public Color GetColor() => m_Color;
        public void SetColor(Color color) => m_Color = color;
    }

    public sealed class RectTransformUtility
    {
        /// <summary>Screen point to the rectangle's local space through the transform chain (screen space = world space here).</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (rect == null) return false;
            Vector3 world = cam != null ? cam.ScreenToWorldPoint(screenPoint) : (Vector3)screenPoint;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}
