namespace Editor
{
	/// <summary>
	/// Represents the arguments to be stored in a view for rendering.
	/// </summary>
	public class Arguments
	{
		// fields:
		public static readonly Arguments Empty = new Arguments();

		// constructors:
		public Arguments()
		{
		}
	}
}
