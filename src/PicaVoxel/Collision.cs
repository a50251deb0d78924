/*
 * Defines collider modes and the callback signature for reporting a voxel hit at a world position.
 */
using UnityEngine;

namespace PicaVoxel
{
	public enum CollisionMode
	{
		None = 0,
		MeshColliderConvex = 1,
		MeshColliderConcave = 2
	}

	public delegate void OnVoxelCollision(Volume collisonObject, Voxel voxel, Vector3 worldPosition);
}
