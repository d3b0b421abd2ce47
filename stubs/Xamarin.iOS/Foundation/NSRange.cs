// Stand-in for Foundation.NSRange (Xamarin.iOS): a stretch of text, its start and its length.
namespace Foundation
{
	public struct NSRange
	{
		public NSRange (nint start, nint len)
		{
			Location = start;
			Length = len;
		}

		public nint Location { get; set; }

		public nint Length { get; set; }
	}
}
