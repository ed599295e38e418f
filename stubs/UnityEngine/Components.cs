// Stand-in for the Unity engine's built-in components and assets: no physics or rendering is done;
// they hold what the scripts set and work out what the scripts read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 force;

        /// <summary>
        /// Forces only add up in this field; unlike Unity's Rigidbody, nothing integrates them, so
        /// the body never moves.
        /// </summary>
        public void AddForce(float x, float y, float z) { force = force + new Vector3(x, y, z); }
    }

    public class Renderer : Component
    {
        Material current;

        // Once read, the renderer's own copy, as in the engine.
        public Material material
        {
            get
            {
                if (current.owner != this)
                    current = new Material(current) { owner = this };
                return current;
            }
            set { current = value; }
        }
    }

    public class Material : Object
    {
        internal Renderer owner;
        Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            properties = new Dictionary<string, object>(source.properties);
        }

        T Get<T>(string key) { return properties.TryGetValue(key, out object value) ? (T)value : default(T); }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Color GetColor(string propertyName) { return Get<Color>(propertyName); }
        public void SetColor(string propertyName, Color color) { properties[propertyName] = color; }
        public Vector2 GetTextureOffset(string propertyName) { return Get<Vector2>(propertyName + " offset"); }
        public void SetTextureOffset(string propertyName, Vector2 offset) { properties[propertyName + " offset"] = offset; }
        public Vector2 GetTextureScale(string propertyName) { return Get<Vector2>(propertyName + " scale"); }
        public void SetTextureScale(string propertyName, Vector2 scale) { properties[propertyName + " scale"] = scale; }
    }

    public class Texture : Object { }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The size is fixed at 800 by 600 here, where Unity gives the pixel size of what the
        /// camera renders to.
        /// </summary>
        public float pixelWidth = 800;
        public float pixelHeight = 600;

        // Perspective projection, 60 degrees high: x and y from 0 to 1 across the screen, z the depth.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = local.z * (float)Math.Tan(Math.PI / 6);
            float halfWidth = halfHeight * pixelWidth / pixelHeight;
            return new Vector3(0.5f + local.x / halfWidth / 2, 0.5f + local.y / halfHeight / 2, local.z);
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;

        public Transform transform { get { return gameObject.transform; } }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }
}
