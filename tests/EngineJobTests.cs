/*
 * Checks that SoundManager prints each effect once and each track looped, and that it survives
 * scene loads. Also checks that Voxel turns six bytes back into the same six, while any other
 * length yields an inactive voxel with fixed default bytes.
 */
using PicaVoxel;
using UnityEngine;
using Xunit;

public class EngineJobTests : GameTest {

	[Fact]
	public void SoundPlaysTheChosenEffectOnceAndLoopsTheChosenTrack () {
		Host.Load("first");
		string played = Output(() => {
			SoundManager.Instance.PlaySE(3);
			SoundManager.Instance.PlayBGM(2);
		});
		Assert.Equal("sound: se3 (once)\nsound: bgm2 (looped)\n", played.Replace("\r", ""));
		Assert.True(Host.Find<SoundManager>().gameObject.dontDestroyOnLoad);
	}

	[Fact]
	public void VoxelBytesRoundTripAndAnyOtherLengthGivesTheEmptyVoxel () {
		byte[] bytes = { (byte)VoxelState.Hidden, 7, 10, 20, 30, 40 };
		Voxel voxel = new Voxel(bytes);
		Assert.Equal(VoxelState.Hidden, voxel.State);
		Assert.Equal(bytes, voxel.ToBytes());

		Voxel empty = new Voxel(new byte[5]);
		Assert.False(empty.Active);
		Assert.Equal(new byte[] { 0, 128, 0, 0, 0, 255 }, empty.ToBytes());
	}
}
