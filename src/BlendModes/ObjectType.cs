/*
 * Lists blendable object kinds, with Unknown first as the zero default.
 */
namespace BlendModes
{
	public enum ObjectType {
		Unknown,
		UIDefault,
		UIDefaultFont,
		SpriteDefault,
		MeshDefault,
		ParticleDefault,
		ScreenOverlay
	}
}
