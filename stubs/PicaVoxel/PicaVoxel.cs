// Stand-in for the voxel asset's classes that src/ uses: no voxels, no meshes, no explosions.
using UnityEngine;

namespace PicaVoxel {
	/// <summary>
	/// A voxel model; Destruct destroys its object.
	/// </summary>
	public class Volume : MonoBehaviour {
		public void Destruct (float explodeForce, bool destroyAfterExplode) {
			Destroy (this.gameObject);
		}
	}

	public struct Voxel {
	}

	public class Exploder : MonoBehaviour {
	}
}
