using Newtonsoft.Json.Linq;
using EvviVio.Model.JSon;
using ProgLib.Model;

namespace ProgLib.Bridge
{
	/// <summary>
	/// Turns the bridge's answer from one form into the other: the EvviVio and BrideDex.Aura forms
	/// of a response name their members alike.
	/// </summary>
	public static partial class JsonPost
	{
		internal static T ToForm<T> (object response)
		{
			return response == null ? default(T) : JToken.FromObject (response).ToObject<T> ();
		}

		internal static BrideDex.Aura.Response.Single ToSingle (this ResponseCompile response)
		{
			return ToForm<BrideDex.Aura.Response.Single> (response);
		}

		/// <summary>
		/// Sets the EvviVio form of the answer and, where it holds tables, its matrix forms.
		/// </summary>
		static void SetMatrix (BridgeResponse resp, ResponseCompile response)
		{
			resp.SingleResponse = response;
			if (response.Tables != null) {
				resp.MatrixResponse = response;
				resp.Matrix = ToForm<BrideDex.Aura.Response.Matrix> (response);
			}
		}
	}
}
