// Stand-in for the Edelweiss Decal System: its components, and the hooks by which it gets its mesh renderers.
using UnityEngine;

namespace Edelweiss.DecalSystem {
	public class DecalProjectorComponent : MonoBehaviour { }
	public class DecalProjectorGroup : MonoBehaviour { }
	public class SkinnedDecalProjectorComponent : MonoBehaviour { }
	public class SkinnedDecalProjectorGroup : MonoBehaviour { }
	public class DecalsMeshRenderer : MonoBehaviour { }
	public class SkinnedDecalsMeshRenderer : MonoBehaviour { }

	public abstract class Decals : MonoBehaviour {
		protected abstract DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject);
		public DecalsMeshRenderer CreateDecalsMeshRenderer() => AddDecalsMeshRendererComponentToGameObject(new GameObject("Decals Mesh Renderer"));
	}

	public abstract class SkinnedDecals : MonoBehaviour {
		protected abstract SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject);
		public SkinnedDecalsMeshRenderer CreateSkinnedDecalsMeshRenderer() => AddSkinnedDecalsMeshRendererComponentToGameObject(new GameObject("Skinned Decals Mesh Renderer"));
	}
}
