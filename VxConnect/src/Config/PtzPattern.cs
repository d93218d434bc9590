/*
 * Plain PTZ pattern: name and description, with no JSON mapping or links.
 */
namespace VxConnect.Config
{
	#region PTZ Pattern Data

	public class PtzPattern
	{
		public string Description { get; set; }
		public string Name { get; set; }
	}

	#endregion
}
