// Stand-in for Unity's camera and materials (not Unity's code). Nothing is drawn: a camera only maps
// screen points to the world, in perspective; a material only keeps its values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main => Host.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.rotation * View(position));

        // position.z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation * (View(position) * position.z);

        private Vector3 View(Vector3 screen)
        {
            float height = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            return new Vector3((screen.x / Screen.width * 2f - 1f) * height * Screen.width / Screen.height,
                (screen.y / Screen.height * 2f - 1f) * height, 1f);
        }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, int> PropertyIds = new Dictionary<string, int>();

        // Only shaders the host has loaded are found.
        public static Shader Find(string name) => Host.Shaders.TryGetValue(name, out var shader) ? shader : null;
        public static int PropertyToID(string name) => PropertyIds.TryGetValue(name, out int id) ? id : PropertyIds[name] = PropertyIds.Count + 1;
    }

    public class Material : Object
    {
        public readonly Shader shader;
        private readonly Dictionary<int, float> _floats = new Dictionary<int, float>();

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name + " (Instance)";
            _floats = new Dictionary<int, float>(source._floats);
        }

        public void SetFloat(int nameID, float value) => _floats[nameID] = value;
        public float GetFloat(int nameID) => _floats.TryGetValue(nameID, out float value) ? value : 0f;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        private Material _material;

        // The renderer's own copy of sharedMaterial, made on first read.
        public Material material => _material ? _material : _material = sharedMaterial = new Material(sharedMaterial);
    }
}
