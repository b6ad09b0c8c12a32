/*
 * Empty subclass of SkinnedDecalsMeshRenderer; DS_SkinnedDecals adds this type to GameObjects.
 */
using UnityEngine;

using Edelweiss.DecalSystem;


	public class DS_SkinnedDecalsMeshRenderer : SkinnedDecalsMeshRenderer
	{

	}
