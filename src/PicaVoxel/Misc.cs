/*
 * Declares rotation axes and a byte-sized voxel state with inactive, active and hidden values.
 */
using UnityEngine;

namespace PicaVoxel
{
	public enum RotateAxis
	{
		X = 0,
		Y = 1,
		Z = 2
	}

	public enum VoxelState : byte
	{
		Inactive = 0,
		Active = 1,
		Hidden = 2
	}
}
