/*
 * Empty subclass of DecalProjectorGroup; it inherits all behaviour unchanged.
 */
using UnityEngine;

using Edelweiss.DecalSystem;


	public class DS_DecalProjectorGroup : DecalProjectorGroup
	{

	}
