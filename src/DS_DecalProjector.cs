/*
 * Empty subclass of DecalProjectorComponent; it inherits all behaviour unchanged.
 */
using UnityEngine;

using Edelweiss.DecalSystem;


 public class DS_DecalProjector : DecalProjectorComponent
 {
 }
