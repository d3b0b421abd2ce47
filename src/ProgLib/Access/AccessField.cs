namespace ProgLib.Access
{
	/// <summary>
	/// An entry an Access detail screen holds (its Entries): its key, its value (a filter's or a sort's
	/// JSON, a form field's text) and whether the value is a cipher.
	/// </summary>
	public class AccessField
	{
		public string Key { get; set; }
		public string Value { get; set; }
		public bool IsCipher { get; set; }
	}

	/// <summary>A form field of an Access screen: its key, its value as SQL text and its mask.</summary>
	public class FormField
	{
		public string Id { get; set; }
		public string Value { get; set; }
		public string Mask { get; set; }
	}
}
