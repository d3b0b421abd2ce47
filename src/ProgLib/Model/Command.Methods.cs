/*
 * Names the bridge methods as string constants. Each constant's value is its own name through
 * nameof, so renaming a constant also changes the method name that callers send to the bridge.
 */
namespace ProgLib.Model
{
	/// <summary>The bridge methods a server kind's message names (RequestMessage.Command).</summary>
	public partial class Command
	{
		/// <summary>
		/// Because these are const, other assemblies copy the values in when they compile, so a
		/// changed value reaches them only after they are rebuilt.
		/// </summary>
		public const string LoadServers = nameof(LoadServers);
		public const string LoadActive = nameof(LoadActive);
		public const string ExecuteQuery = nameof(ExecuteQuery);
		public const string ExecuteScript = nameof(ExecuteScript);
		public const string LoadTables = nameof(LoadTables);
		public const string FetchRows = nameof(FetchRows);
		public const string LoadTableAddEdit = nameof(LoadTableAddEdit);
		public const string TypeSize = nameof(TypeSize);
		public const string Size = nameof(Size);
		public const string IsJobExist = nameof(IsJobExist);
		public const string CreateJob = nameof(CreateJob);
		public const string DropJob = nameof(DropJob);
		public const string StartJob = nameof(StartJob);
		public const string StopJob = nameof(StopJob);
		public const string ViewDependency = nameof(ViewDependency);
		public const string ViewReference = nameof(ViewReference);
		public const string CreateConnection = nameof(CreateConnection);
		public const string LoadTableCreateQuery = nameof(LoadTableCreateQuery);
		public const string TestConnection = nameof(TestConnection);
		public const string Schema = nameof(Schema);
		public const string DropColumn = nameof(DropColumn);
		public const string GetToken = nameof(GetToken);
	}
}
