/*
 * Packs a voxel's state, value and RGBA color into a fixed six-byte layout and back: byte 0 state,
 * byte 1 value, bytes 2–5 color.
 */
using System;
using UnityEngine;


namespace PicaVoxel
{
    [Serializable]
    public struct Voxel
    {
		public const int BYTE_SIZE = 6;

        public VoxelState State;
        public byte Value;
        public Color32 Color;

		public Voxel(byte[] bytes)
		{
			// Any other array length yields an inactive black voxel with Value 128 instead of
			// throwing.
			if (bytes.Length != Voxel.BYTE_SIZE)
			{
				State = VoxelState.Inactive;
				Value = 128;
				Color = UnityEngine.Color.black;
				return;
			}
			State = (VoxelState)bytes[0];
			Value = bytes[1];
			Color = new Color32(bytes[2], bytes[3], bytes[4], bytes[5]);
		}

        public bool Active
        {
            get { return State == VoxelState.Active; }
        }

		public byte[] ToBytes()
		{
			var bytes = new byte[Voxel.BYTE_SIZE];
			bytes[0] = (byte)State;
			bytes[1] = Value;
			bytes[2] = Color.r;
			bytes[3] = Color.g;
			bytes[4] = Color.b;
			bytes[5] = Color.a;
			return bytes;
		}
    }


}
