/*
 * Declares the callback signature for a voxel collision, which receives the volume, the voxel that
 * was hit and the world position.
 */
using UnityEngine;

namespace PicaVoxel
{
    public delegate void OnVoxelCollision(Volume collisonObject, Voxel voxel, Vector3 worldPosition);
}
