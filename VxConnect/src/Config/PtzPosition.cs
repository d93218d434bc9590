/*
 * Plain PTZ position made of three integers, X, Y and Z.
 */
namespace VxConnect.Config
{
	#region PTZ Position Data

	public class PtzPosition
	{
		public int X { get; set; }
		public int Y { get; set; }
		public int Z { get; set; }
	}

	#endregion
}
