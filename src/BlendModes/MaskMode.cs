/*
 * Lists three mask modes: disabled, nothing but mask, everything but.
 */
namespace BlendModes
{
	public enum MaskMode {
		Disabled,
		NothingButMask,
		EverythingButMask
	}
}
