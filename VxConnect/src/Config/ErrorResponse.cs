/*
 * Receives an error body from a REST response. RestSharp fills the four string properties from the
 * JSON keys code, field, message and resource, and any key that is absent leaves its property
 * null.
 */
using RestSharp.Deserializers;

namespace VxConnect.Config
{
	#region Error Response

	//=============================================================================
	// Error Response
	//=============================================================================

	public class ErrorResponse
	{
		[DeserializeAs(Name = "code")]
		public string Code { get; set; }

		[DeserializeAs(Name = "field")]
		public string Field { get; set; }

		[DeserializeAs(Name = "message")]
		public string Message { get; set; }

		[DeserializeAs(Name = "resource")]
		public string Resource { get; set; }
	}

	#endregion
}
