// Stand-ins for the outside plug-ins the scripts call: PicaVoxel's volume and exploder (a voxel
// renderer, not rebuilt: they say on the console what they were asked), the Standard Assets image
// effects, Unity Ads (no ad network here: never ready) and the appC Cloud ad SDK.
using System;
using UnityEngine;

namespace PicaVoxel {
	public class Volume : MonoBehaviour {
		public void UpdateAllChunks () { Console.WriteLine("voxels: " + name + " chunks updated"); }
	}

	public class Exploder : MonoBehaviour {
		public void Explode () { Console.WriteLine("voxels: " + name + " exploded"); }
	}
}

namespace UnityStandardAssets.ImageEffects {
	public class Bloom : MonoBehaviour {
	}

	public class VignetteAndChromaticAberration : MonoBehaviour {
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool IsReady () { return false; }
		public static bool IsReady (string placementId) { return false; }
		public static void Show () { Console.WriteLine("ads: interstitial shown"); }
		public static void Show (string placementId) { Console.WriteLine("ads: " + placementId + " shown"); }
	}
}

public class AppCCloud {
	public AdView Ad = new AdView();

	public AppCCloud Start () {
		Console.WriteLine("appC: started");
		return this;
	}

	public class AdView {
		public void OpenAdView () { Console.WriteLine("appC: ad view opened"); }
	}
}
