using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ProgLib.Model;

namespace ProgLib.Instruments
{
	public static class ObjectUtils
	{
		/// <summary>The items, comma-separated.</summary>
		public static string CollectionToString(IEnumerable collection) => collection == null ? null : string.Join(",", collection.Cast<object>());
	}

	public static class ExtSysUtils
	{
		public static string GetStringFromSystemException(Exception exception) => exception?.ToString();

		/// <summary>A readable mask's &lt;name&gt; fields as C format fields (%s).</summary>
		public static string ReadableToCMaskFormat(string mask) => mask == null ? null : Regex.Replace(mask, "<[^>]*>", "%s");
	}

	public static class CommFunctions
	{
		/// <summary>The path as one relative to the server's address: from its one leading slash.</summary>
		public static string CalculateRelativeUrl(string path) => "/" + (path ?? "").TrimStart('/');
	}

	public static class HttpUtils
	{
		/// <summary>The extension the session's last response gave its data, if it gave one.</summary>
		public static string DataExtensionInResponse(ScreenSession session) =>
			session?.Requester.Response != null && session.Requester.Response.TryGetValue("Extension", out var extension) ? extension?.ToString() : "";
	}

	public static class Logger
	{
		public static void FormatLogEntry(string format, params object[] values) => FileManager.LogMessage(string.Format(format, values));

		public static void FormatLogResponse(string message, Exception exception) => FileManager.LogMessage(message + ": " + ExtSysUtils.GetStringFromSystemException(exception));
	}

	public static class StringExtension
	{
		/// <summary>Each item made into another.</summary>
		public static IEnumerable<object> Map(this IEnumerable items, Func<object, object> map) => items.Cast<object>().Select(map);

		public static bool IsNotNullOrEmpty(this string text) => !string.IsNullOrEmpty(text);

		/// <summary>The text read as JSON of that kind; null when it is not.</summary>
		public static T FromJSON<T>(this string text) where T : class
		{
			try
			{
				return JsonConvert.DeserializeObject<T>(text);
			}
			catch (JsonException)
			{
				return null;
			}
		}
	}

	/// <summary>
	/// Runs the app's work off the main thread, and its requests.
	/// </summary>
	public class TaskController
	{
		public static TaskController Instance { get; } = new TaskController();

		public Task<T> Run<T>(Func<T> work) => Task.Run(work);

		/// <summary>Sends the request; done is told it was sent.</summary>
		public void Service(ScreenSession session, BridgeRequest worker, TableResponder responder, Action<object> done = null)
		{
			ProgLib.Bridge.BridgeCaller.Execute(worker);
			done?.Invoke(worker);
		}
	}
}
