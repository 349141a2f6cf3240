// Stand-in for the standard assets' colour correction image effect (not its code): only turned on and off.
namespace UnityStandardAssets.ImageEffects {
	public class ColorCorrectionCurves : UnityEngine.Behaviour {
	}
}
