namespace BlendModes
{
	/// <summary>
	/// ObjectType:Lens/Cubemap maps to Grab/
	/// 
	/// ObjectType:UI maps to Overlay.
	/// Renders in Screenspace Overlay
	/// 
	/// ObjectTypes:Sprites,Materials,Particles map to UnifiedGrab.
	/// Renders in Screenspace Camera/World space
	/// 
	/// Note:Grab is analagous to UnifiedGrab(GrabAllDrawCalls at a large performance cost).
	/// </summary>
	public enum RenderMode {
		/// <summary>
		/// Grab is 0, so an unset RenderMode field holds Grab.
		/// </summary>
		Grab,
		UnifiedGrab,
		Framebuffer,
		Overlay
	}
}
