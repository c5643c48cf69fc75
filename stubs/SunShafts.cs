// Stand-in for the Standard Assets image effect UnityStandardAssets.ImageEffects.SunShafts, which
// cannot be had here: it only holds the intensity that the game sets. Nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class SunShafts : MonoBehaviour
	{
		public float sunShaftIntensity;
	}
}
