// Stand-in for the Edelweiss Decal System (outside code): the base classes the DS_ scripts derive from.
// Plain: nothing is projected or drawn. A decals object makes its mesh renderer, on a child object, when
// it comes alive (Awake), through the overridable Add...MeshRendererComponentToGameObject.
using UnityEngine;

namespace Edelweiss.DecalSystem
{
    /// <summary>Decals projected onto meshes. In Awake, unless a child already holds one, it makes a child
    /// "Decals Mesh Renderer" and adds the renderer there through AddDecalsMeshRendererComponentToGameObject.</summary>
    public class Decals : MonoBehaviour
    {
        void Awake()
        {
            if (GetComponentsInChildren<DecalsMeshRenderer>(true).Length == 0)
                AddDecalsMeshRendererComponentToGameObject(DecalChild.Make(this, "Decals Mesh Renderer"));
        }

        protected virtual DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject) =>
            a_GameObject.AddComponent<DecalsMeshRenderer>();
    }

    /// <summary>Decals on skinned meshes; makes its skinned renderer as Decals does.</summary>
    public class SkinnedDecals : MonoBehaviour
    {
        void Awake()
        {
            if (GetComponentsInChildren<SkinnedDecalsMeshRenderer>(true).Length == 0)
                AddSkinnedDecalsMeshRendererComponentToGameObject(DecalChild.Make(this, "Skinned Decals Mesh Renderer"));
        }

        protected virtual SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject) =>
            a_GameObject.AddComponent<SkinnedDecalsMeshRenderer>();
    }

    /// <summary>Holds the decals' mesh; its object gets a MeshFilter and a MeshRenderer.</summary>
    [RequireComponent(typeof(MeshFilter))]
    [RequireComponent(typeof(MeshRenderer))]
    public class DecalsMeshRenderer : MonoBehaviour { }

    /// <summary>Holds the skinned decals' mesh; its object gets a SkinnedMeshRenderer.</summary>
    [RequireComponent(typeof(SkinnedMeshRenderer))]
    public class SkinnedDecalsMeshRenderer : MonoBehaviour { }

    /// <summary>A projector placed under a decals object.</summary>
    public class DecalProjectorComponent : MonoBehaviour { }

    public class SkinnedDecalProjectorComponent : MonoBehaviour { }

    /// <summary>Groups projectors under a decals object.</summary>
    public class DecalProjectorGroup : MonoBehaviour { }

    public class SkinnedDecalProjectorGroup : MonoBehaviour { }

    static class DecalChild
    {
        internal static GameObject Make(Component owner, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(owner.transform, false);
            return child;
        }
    }
}
