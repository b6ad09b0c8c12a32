/*
 * Empty subclass of SkinnedDecalProjectorComponent; it inherits all behaviour unchanged.
 */
using UnityEngine;

using Edelweiss.DecalSystem;


 public class DS_SkinnedDecalProjector : SkinnedDecalProjectorComponent
 {
 }
