namespace TouchScript.Devices.Display
{
	/// <summary>
	/// A display device object.
	/// </summary>
	public interface IDisplayDevice
	{
		/// <summary>
		/// Gets or sets the display device's name.
		/// </summary>
		/// <value>The display device name.</value>
		string Name { get; set; }

		/// <summary>
		/// Gets or sets the DPI of the display device.
		/// </summary>
		/// <value>The DPI of the display device.</value>
		float DPI { get; set; }
	}
}
