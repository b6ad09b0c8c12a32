/*
 * Overrides the base hook so that the skinned renderer added to a GameObject is a
 * DS_SkinnedDecalsMeshRenderer component.
 */
using UnityEngine;

using Edelweiss.DecalSystem;


	public class DS_SkinnedDecals : SkinnedDecals
	{
		protected override SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
		{
			SkinnedDecalsMeshRenderer l_Component = a_GameObject.AddComponent<DS_SkinnedDecalsMeshRenderer>();
			return l_Component;
		}
	}
