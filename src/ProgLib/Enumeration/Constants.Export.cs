namespace ProgLib.Enumeration
{
	/// <summary>
	/// This part holds the ways a file goes between the device and the server.
	/// </summary>
	public partial class Constants
	{
		/// <summary>The file is saved on the device (the local file browser).</summary>
		public const string SERVER_TO_DEVICE = "ServerToDevice";
		/// <summary>The file is sent to the server (the server's file browser).</summary>
		public const string DEVICE_TO_SERVER = "DeviceToServer";
	}
}
