using UnityEngine;

namespace TouchScript.InputSources
{
	/// <summary>
	/// Sometimes your screen coordinates do not coorespond to 1:1 mapping by the input provider and you might need to remap some values before sending them to <see cref="T:TouchScript.InputSources.IInputSource"/>.
	/// </summary>
	public interface ICoordinatesRemapper
	{
		/// <summary>
		/// Remaps coordinates.
		/// </summary>
		/// <param name="input">Orignal coordinates.</param>
		/// <returns>Remapped coordinates.</returns>
		Vector2 Remap(Vector2 input);
	}
}
