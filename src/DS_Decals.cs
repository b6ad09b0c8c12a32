/*
 * Overrides the base hook so that the renderer added to a GameObject is a DS_DecalsMeshRenderer.
 */
using UnityEngine;

using Edelweiss.DecalSystem;


	public class DS_Decals : Decals
	{
		protected override DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
		{
			DecalsMeshRenderer l_Component = a_GameObject.AddComponent<DS_DecalsMeshRenderer>();
			return l_Component;
		}
	}
