using System;

namespace BrideDexLib.Utils
{
	/// <summary>
	/// Reading plain values.
	/// </summary>
	public static class ObjectUtil
	{
		/// <summary>A number is true when it is not zero, a text when it reads "true" or a non-zero number.</summary>
		public static bool ObjectToBool(object value)
		{
			switch (value)
			{
				case null:
					return false;
				case bool flag:
					return flag;
				case string text:
					return bool.TryParse(text, out var parsed) ? parsed : double.TryParse(text, out var number) && number != 0;
				default:
					return Convert.ToDouble(value) != 0;
			}
		}
	}
}
