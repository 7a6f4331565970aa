/*
 * Base for camera image effects: subclasses assign a shader, and blit pushes the camera image
 * through a material built from that shader on first use. The material is freed whenever the
 * component is disabled and rebuilt on the next access.
 */
using UnityEngine;

namespace BrateLor.Shaders.ImageEffects
{
    [System.Serializable]
    [ExecuteInEditMode]
    public class IEBase : MonoBehaviour
    {
        // Material created from shader (shader is assigned in sub-IE scripts).
        Material _material;

        protected Material material
        {
            // Note: only create material when requested, since it may not always be necessary.

            get
            {
                // Unity's overloaded truth test treats a destroyed material as missing, so after
                // OnDisable frees it, the next access builds a fresh one from the current shader.
                if (!_material)
                {
                    _material = new Material(shader);
                    // Hidden and never saved, so OnDisable is what releases it.
                    _material.hideFlags = HideFlags.HideAndDontSave;
                }

                return _material;
            }
        }

        protected Shader shader { get; set; }

        // Camera attached to object.
        Camera _camera;

        protected Camera camera
        {
            get
            {
                if (!_camera)
                {
                    _camera = GetComponent<Camera>();
                }

                return _camera;
            }
        }

        void Awake()
        {

        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {

        }

        // source (in)
        // destination (out)
        protected void blit(RenderTexture source, RenderTexture destination)
        {
            // Reads material, so shader must already be assigned when this first runs.
            Graphics.Blit(source, destination, material);
        }

        void OnDisable()
        {
            if (_material)
            {
                DestroyImmediate(_material);
            }
        }
    }
}
