/*
 * Empty subclass of DecalsMeshRenderer; DS_Decals adds this type to GameObjects.
 */
using UnityEngine;

using Edelweiss.DecalSystem;


	public class DS_DecalsMeshRenderer : DecalsMeshRenderer
	{

	}
