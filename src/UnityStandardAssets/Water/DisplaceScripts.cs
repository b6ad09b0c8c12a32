/*
 * Drives water materials and rendering state. WaterBasic scrolls a material's wave offset over
 * time, Displace and its subclass GerstnerDisplace switch a global pair of shader keywords for
 * vertex displacement, and MeshContainer holds vertex and normal arrays from a mesh so they can be
 * edited and written back.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        void Update()
        {
            // Each component runs in edit mode too, so the waves move in the editor. The method
            // quietly returns when there is no renderer or material.
            Renderer renderer = GetComponent<Renderer>();
            if (!renderer)
                return;
            Material mat = renderer.sharedMaterial;
            if (!mat)
                return;
    
            // Reads and writes the sharedMaterial, so every renderer using that material sees the
            // same offset.
            Vector4 waveSpeed = mat.GetVector("WaveSpeed");
            float waveScale = mat.GetFloat("_WaveScale");
    
    
            float t = (Time.time / 20.0f);
            Vector4 offset4 = waveSpeed * (t * waveScale);
            // Each component wraps into 0..1 to keep the offset small. At Time.time 50, t is 2.5,
            // and with waveSpeed.x 1 and scale 0.5 the x offset is 1.25, which wraps to 0.25.
            Vector4 offsetClamped = new Vector4(Mathf.Repeat(offset4.x, 1.0f), Mathf.Repeat(offset4.y, 1.0f), Mathf.Repeat(offset4.z, 1.0f), Mathf.Repeat(offset4.w, 1.0f));
            mat.SetVector("_WaveOffset", offsetClamped);
        }
    }


    [ExecuteInEditMode]
#pragma warning disable 618
    [RequireComponent (typeof(WaterBase))]
#pragma warning restore 618
    public class Displace : MonoBehaviour
    {
        public void Awake()
        {
            // Sets the keywords to match the enabled state as soon as the component loads, without
            // waiting for an enable or disable event.
            if (enabled)
                OnEnable();
            else
                OnDisable();
        }

        public void OnEnable()
        {
            // Each handler turns one keyword of the pair on and the other off, so the two are
            // never both set by this code.
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
        }

        public void OnDisable()
        {
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
        }
    }

    [ExecuteInEditMode]
#pragma warning disable 618
    [RequireComponent (typeof(WaterBase))]
#pragma warning restore 618
    public class GerstnerDisplace : Displace
    {
    }

    public class MeshContainer
    {
        public Mesh mesh;
        public Vector3[] vertices;
        public Vector3[] normals;


        public MeshContainer(Mesh m)
        {
            mesh = m;
            // The vertex and normal arrays are edited in place, and the changes reach the mesh
            // only when Update assigns them back.
            vertices = m.vertices;
            normals = m.normals;
        }

        public void Update()
        {
            mesh.vertices = vertices;
            mesh.normals = normals;
        }
    }
}
