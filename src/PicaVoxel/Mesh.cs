/*
 * Declares two option sets, one for voxel filling and one for the meshing method.
 */
using UnityEngine;

namespace PicaVoxel
{
	public enum FillMode
	{
		AllVoxels = 0,
		BaseOnly = 1,
		None = 2
	}

	public enum MeshingMode
	{
		Greedy = 0,
		Culled = 1,
		Marching = 2
	}
}
