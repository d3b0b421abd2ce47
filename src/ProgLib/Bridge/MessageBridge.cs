using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ProgLib.Model;
using EvviVio.Model.Bridges;

namespace ProgLib.Bridge
{
	/// <summary>
	/// Sends messages to the bridge, one request each, through BridgeCaller.Execute.
	/// </summary>
	public class MessageBridge
	{
		/// <summary>
		/// The responses to the messages, in their order.
		/// </summary>
		public class Reply
		{
			public List<BridgeResponse> Responses { get; } = new List<BridgeResponse>();
		}

		/// <summary>
		/// Sends each message as a single request of the given request's bridge, with the message's
		/// method and parameters, and waits for its response.
		/// </summary>
		public async Task<Reply> ProcessMessageAsync(List<BridgePackageObject> messages, BridgeRequest bridgeRequest)
		{
			var reply = new Reply();
			foreach (var message in messages)
			{
				var answer = new TaskCompletionSource<BridgeResponse>();
				bridgeRequest.RequestType = RequestType.Single;
				bridgeRequest.BridgeMethod = message.BridgeMethod;
				bridgeRequest.MethodParameters = message.Parameters;
				bridgeRequest.SingleRequest = new SingleRequest { Id = "1" };
				bridgeRequest.BridgeResponseHandler = answer.SetResult;
				BridgeCaller.Execute(bridgeRequest);
				reply.Responses.Add(await answer.Task);
			}
			return reply;
		}
	}

	public static class TaskExtensions
	{
		/// <summary>
		/// Runs the action when the task ends, on whichever thread it ends.
		/// </summary>
		public static Task ContinueOnAnyThread<T>(this Task<T> task, Action<Task<T>> action)
		{
			return task.ContinueWith(action, TaskContinuationOptions.ExecuteSynchronously);
		}

		/// <summary>
		/// Hands the task's result to the action on the main thread when the task ends; a failed
		/// task hands on nothing. The task returned ends as the first did, after the action.
		/// </summary>
		public static Task<T> ContinueOnMainThread<T>(this Task<T> task, Action<T> action)
		{
			var done = new TaskCompletionSource<T>();
			task.ContinueWith(t =>
			{
				if (t.IsFaulted)
					done.SetException(t.Exception.InnerExceptions);
				else
					new Foundation.NSObject().BeginInvokeOnMainThread(() =>
					{
						action(t.Result);
						done.SetResult(t.Result);
					});
			});
			return done.Task;
		}
	}
}
