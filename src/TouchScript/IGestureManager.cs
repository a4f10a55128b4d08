namespace TouchScript
{
	/// <summary>
	/// Keeps track of <see cref="T:TouchScript.Gestures.Gesture"/>s.
	/// </summary>
	public interface IGestureManager
	{
		/// <summary>
		/// Gets the global gesture delegate.
		/// Can be <c>null</c> to use a default one.
		/// </summary>
		/// <value>Instance of a class implementing <see cref="T:TouchScript.IGestureDelegate"/>.</value>
		IGestureDelegate GlobalGestureDelegate { get; set; }
	}
}
