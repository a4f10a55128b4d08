/*
 * Names two mask behaviours within BlendModes: Cutout and Normal.
 */
namespace BlendModes
{
	public enum MaskBehaviour {
		Cutout,
		Normal
	}
}
