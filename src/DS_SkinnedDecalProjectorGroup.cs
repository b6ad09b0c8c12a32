/*
 * Empty subclass of SkinnedDecalProjectorGroup; it inherits all behaviour unchanged.
 */
using UnityEngine;

using Edelweiss.DecalSystem;


	public class DS_SkinnedDecalProjectorGroup : SkinnedDecalProjectorGroup
	{

	}
