/*
 * Plain PTZ preset: the JSON preset's fields without its links and type tag, with coordinates as
 * floats.
 */
namespace VxConnect.Config
{
	#region PTZ Preset Data

	public class PtzPreset
	{
		public string Description { get; set; }
		public int Index { get; set; }
		public string Name { get; set; }
		public bool IsDigital { get; set; }
		public float X { get; set; }
		public float Y { get; set; }
		public float Z { get; set; }
	}

	#endregion
}
