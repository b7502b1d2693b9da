// Part of the Unity stand-in: Camera, which keeps its projection values and hands its (pixel-less) image to the image effects on its GameObject.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        private static readonly Dictionary<Type, MethodInfo> renderImageMethods = new Dictionary<Type, MethodInfo>();

        [SerializeField]
        private float cameraFieldOfView = 60f;
        [SerializeField]
        private float cameraOrthographicSize = 5f;

        private RenderTexture image;
        private RenderTexture effectImage;

        /// <summary>
        /// The first enabled camera on an active GameObject, or null.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Component component in Engine.CollectActiveComponents())
                {
                    Camera camera = component as Camera;
                    if (camera is not null && camera.enabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Vertical angle in degrees.
        /// </summary>
        public float fieldOfView
        {
            get { return cameraFieldOfView; }
            set { cameraFieldOfView = value; }
        }

        public float orthographicSize
        {
            get { return cameraOrthographicSize; }
            set { cameraOrthographicSize = value; }
        }

        /// <summary>
        /// The camera renders to the whole screen.
        /// </summary>
        public int pixelWidth
        {
            get { return Screen.width; }
        }

        public int pixelHeight
        {
            get { return Screen.height; }
        }

        /// <summary>
        /// Renders the frame: each enabled behaviour on this GameObject with an OnRenderImage gets
        /// the image in turn; the last one writes to the screen (a null destination).
        /// </summary>
        protected internal override void EngineTick(float deltaTime, float unscaledDeltaTime)
        {
            List<KeyValuePair<MonoBehaviour, MethodInfo>> effects = new List<KeyValuePair<MonoBehaviour, MethodInfo>>();
            MonoBehaviour[] behaviours = GetComponentsInChildren<MonoBehaviour>();
            for (int i = 0; i < behaviours.Length; i++)
            {
                MethodInfo method = RenderImageMethod(behaviours[i].GetType());
                if (method != null && behaviours[i].enabled && behaviours[i].gameObject == gameObject)
                {
                    effects.Add(new KeyValuePair<MonoBehaviour, MethodInfo>(behaviours[i], method));
                }
            }
            if (effects.Count == 0)
            {
                return;
            }

            if (image == null)
            {
                image = new RenderTexture();
                effectImage = new RenderTexture();
            }
            RenderTexture source = image;
            for (int i = 0; i < effects.Count; i++)
            {
                RenderTexture destination = i == effects.Count - 1 ? null : (source == image ? effectImage : image);
                effects[i].Value.Invoke(effects[i].Key, BindingFlags.DoNotWrapExceptions, null, new object[] { source, destination }, null);
                source = destination;
            }
        }

        private static MethodInfo RenderImageMethod(Type type)
        {
            MethodInfo method;
            if (!renderImageMethods.TryGetValue(type, out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, new[] { typeof(RenderTexture), typeof(RenderTexture) }, null);
                }
                renderImageMethods.Add(type, method);
            }
            return method;
        }
    }
}
