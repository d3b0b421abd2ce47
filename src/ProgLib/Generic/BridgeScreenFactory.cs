/*
 * Constant names of the bridge class and of its directory-listing and upload methods, used for
 * file browsing.
 */
namespace ProgLib.Generic
{
	public static class BridgeScreenFactory
	{
		public const string ClassFileBrowser = "BackOffice.Service.FileManager";
		public const string MethodGetDirectoryContents = "GetDirectoryCotents";	
		public const string MethodUploadFile = "UploadFile";
    }
}
