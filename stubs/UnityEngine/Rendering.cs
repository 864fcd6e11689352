// Stand-in for UnityEngine: Camera, Renderer, ParticleSystem, ParticleSystemRenderer, SkinnedMeshRenderer, MaterialPropertyBlock, Shader, Texture, AudioClip, colliders and Physics.Raycast (the flat ground at y = 0, on the walkable layer 9; the main camera looks straight down on it).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class RenderTexture : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    public class Camera : Behaviour
    {
        public float depth { get; set; }

        public bool allowHDR { get; set; }

        public RenderTexture targetTexture { get; set; }

        public float[] layerCullDistances { get; set; } = new float[32];

        public static Camera main
        {
            get
            {
                // Unlike Unity, which returns the first enabled camera tagged MainCamera, this
                // stub looks up the GameObject named "Main Camera" and returns its Camera, or
                // null.
                GameObject go = GameObject.Find("Main Camera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        // the camera looks straight down: the screen point (x, y) lies over the ground's (x, 0, y)
        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray(new Vector3(pos.x, transform.position.y, pos.y), new Vector3(0f, -1f, 0f));
        }
    }

    public class Renderer : Component
    {
        private MaterialPropertyBlock m_Block = new MaterialPropertyBlock();

        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.CopyFrom(m_Block);
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            m_Block = new MaterialPropertyBlock();
            m_Block.CopyFrom(properties);
        }
    }

    public class ParticleSystem : Component
    {
    }

    public class ParticleSystemRenderer : Renderer
    {
        public string sortingLayerName { get; set; } = "";
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform rootBone { get; set; }

        public Transform[] bones { get; set; } = new Transform[0];
    }

    public sealed class MaterialPropertyBlock
    {
        private readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();

        internal void CopyFrom(MaterialPropertyBlock other)
        {
            m_Values.Clear();
            foreach (KeyValuePair<int, object> pair in other.m_Values)
            {
                m_Values[pair.Key] = pair.Value;
            }
        }

        public void SetFloat(int nameID, float value)
        {
            m_Values[nameID] = value;
        }

        public void SetColor(int nameID, Color value)
        {
            m_Values[nameID] = value;
        }
    }

    public static class Shader
    {
        private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            if (!s_PropertyIds.TryGetValue(name, out int id))
            {
                id = s_PropertyIds.Count + 1;
                s_PropertyIds[name] = id;
            }
            return id;
        }

        /// <summary>
        /// Does nothing in this stub, while Unity turns the global shader keyword off.
        /// </summary>
        public static void DisableKeyword(string keyword)
        {
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Collider collider { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public static class Physics
    {
        private const int GroundLayer = 9;
        private static Collider s_Ground;

        /// <summary>
        /// Unlike Unity, which tests every collider, this stub only hits the flat ground at y = 0.
        /// It hits when the ray points down, lies within maxDistance and the mask includes layer 9,
        /// and it creates the ground collider on the first hit.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float distance = ray.direction.y < 0f ? ray.origin.y / -ray.direction.y : -1f;
            if (distance < 0f || distance > maxDistance || (layerMask & (1 << GroundLayer)) == 0)
            {
                return false;
            }
            if (s_Ground == null)
            {
                GameObject ground = new GameObject("Ground", true);
                ground.layer = GroundLayer;
                s_Ground = ground.AddComponent<Collider>();
            }
            hitInfo.point = ray.origin + ray.direction * distance;
            hitInfo.collider = s_Ground;
            return true;
        }
    }
}
