namespace TouchScript
{
	/// <summary>
	/// Objects implementing this interface support debug mode.
	/// By default TouchScript shows touch visualizations only in Editor platform.
	/// Set <code>IDebuggable.DebugMode = true</code> and visualizations will be shown on any platform.
	/// </summary>
	public interface IDebuggable
	{
		/// <summary>
		/// Gets or sets a value indicating whether debug mode is on.
		/// </summary>
		/// <value> <c>true</c> if debug mode is on; otherwise, <c>false</c>. </value>
		bool DebugMode { get; set; }
	}
}
