namespace TouchScript.InputSources
{
	/// <summary>
	/// Interface for journalling touch providers, e.g. mouse, touch displays, touch events.
	/// </summary>
	public interface IInputSource
	{
		/// <summary>
		/// Gets or sets the coordinates remapper.
		/// </summary>
		/// <value>
		/// Instance of a class that implements <see cref="T:TouchScript.InputSources.ICoordinatesRemapper"/>.
		/// </value>
		ICoordinatesRemapper CoordinatesRemapper { get; set; }

		/// <summary>
		/// Updates the input of a pointers.
		/// </summary>
		void UpdateInput();

		/// <summary>
		/// Tells input source that some the pointer won't receive future updates.
		/// Called only when pointer is last in the active state.
		/// </summary>
		/// <param name="touch">Canceled pointer.</param>
		/// <param name="return">If set to <c>true</c> the pointer will be returned to pool; otherwise just updated.</param>
		void CancelTouch(TouchPoint touch, bool @return);
	}
}
