/*
 * Concrete subclass of the library's skinned decals mesh renderer, adding no members.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_SkinnedDecalsMeshRenderer : SkinnedDecalsMeshRenderer
{
}
