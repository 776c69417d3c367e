/*
 * Enums that configure voxel volumes: fill, collider type, meshing algorithm, per-voxel state and
 * rotation axis.
 */
namespace PicaVoxel
{
    public enum FillMode
    {
        AllVoxels,
        BaseOnly,
        None,
    }

    public enum CollisionMode
    {
        None,
        MeshColliderConvex,
        MeshColliderConcave
    }

    public enum MeshingMode
    {
        Greedy,
        Culled,
        Marching
    }

    /// <summary>
    /// Backed by byte, so each voxel's state takes one byte.
    /// </summary>
    public enum VoxelState : byte
    {
        Inactive,
        Active,
        Hidden
    }

    public enum RotateAxis
    {
        X,
        Y,
        Z
    }
}
