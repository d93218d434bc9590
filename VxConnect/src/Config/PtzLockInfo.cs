/*
 * Plain PTZ lock state: an expiry time and a locked flag, with no JSON mapping.
 */
namespace VxConnect.Config
{
	#region PTZ Lock Data

	public class PtzLockInfo
	{
		public int ExpireTime { get; set; }
		public bool IsLocked { get; set; }
	}

	#endregion
}
