using System.Runtime.CompilerServices;

namespace TouchScript.Layers
{
	/// <summary>
	/// Serves as a default delegate for all layers. Layer subclasses and implementations needing more control over layering can supply their own implementation.
	/// </summary>
	public interface ILayerDelegate {
		/// <summary>
		/// Called when a pointer begins within layer boundaries.
		/// </summary>
		/// <param name="layer">The layer.</param>
		/// <param name="touch">The touch.</param>
		/// <returns><c>true</c> if gesture should receive pointer; <c>false</c> otherwise.</returns>
		bool ShouldReceiveTouch(TouchLayer layer, TouchPoint touch);
	}
}
