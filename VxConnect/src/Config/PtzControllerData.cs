/*
 * Maps the JSON state of one PTZ controller into a tree of nested classes that RestSharp fills by
 * key name. The top level has a lock flag, an integer position and a velocity per axis, a type
 * tag, per-axis min/max limits, and links. _links maps relation names to target strings, while
 * _embedded inlines the patterns, presets and lock resources under the same relation names.
 * Renaming a C# property leaves binding unchanged, but editing a DeserializeAs name changes which
 * JSON key is read.
 */
using System.Collections.Generic;
using RestSharp.Deserializers;

namespace VxConnect.Config
{
	#region PTZ Controller

	//=============================================================================
	// PTZ Controller - represents a PTZ controller on a VideoExpert system
	//=============================================================================

	public class PtzControllerData
	{
		/// <summary>
		/// Inlined sub-resources; this stays null when the response has no _embedded object.
		/// </summary>
		[DeserializeAs(Name = "_embedded")]
		public ControllerEmbedded Embedded { get; set; }

		/// <summary>
		/// Top-level lock flag; EmbeddedPtzlock.IsLocked is read separately from the lock key
		/// inside the embedded lock resource.
		/// </summary>
		[DeserializeAs(Name = "locked")]
		public bool IsLocked { get; set; }

		/// <summary>
		/// Bounds per axis, keyed by the same short names as the position and velocity properties:
		/// x, y and z for position, and vx, vy, vz, vfocus and viris for velocity.
		/// </summary>
		[DeserializeAs(Name = "_limits")]
		public ControllerLimits Limits { get; set; }

		[DeserializeAs(Name = "_links")]
		public ControllerLinks Links { get; set; }

		/// <summary>
		/// Current position as integers. ControllerLimits maps x to pan, y to tilt and z to zoom,
		/// while preset coordinates further down are floats.
		/// </summary>
		[DeserializeAs(Name = "x")]
		public int PositionX { get; set; }

		[DeserializeAs(Name = "y")]
		public int PositionY { get; set; }

		[DeserializeAs(Name = "z")]
		public int PositionZ { get; set; }

		[DeserializeAs(Name = "_type")]
		public string Type { get; set; }

		/// <summary>
		/// Focus and iris have velocities and velocity limits, but no position fields.
		/// </summary>
		[DeserializeAs(Name = "vfocus")]
		public int VelocityFocus { get; set; }

		[DeserializeAs(Name = "viris")]
		public int VelocityIris { get; set; }

		[DeserializeAs(Name = "vx")]
		public int VelocityX { get; set; }

		[DeserializeAs(Name = "vy")]
		public int VelocityY { get; set; }

		[DeserializeAs(Name = "vz")]
		public int VelocityZ { get; set; }

		/// <summary>
		/// Keys are the same patterns, presets and ptzlock relation names used in ControllerLinks,
		/// but here each holds the inlined resource rather than a link string.
		/// </summary>
		public class ControllerEmbedded
		{
			[DeserializeAs(Name = "/dranetia/rel/patterns")]
			public EmbeddedPatterns Patterns { get; set; }

			[DeserializeAs(Name = "/dranetia/rel/presets")]
			public EmbeddedPresets Presets { get; set; }

			[DeserializeAs(Name = "/dranetia/rel/ptzlock")]
			public EmbeddedPtzlock Ptzlock { get; set; }

			/// <summary>
			/// Pattern list plus one collection-level halt link, which is kept apart from each
			/// pattern's own trigger link.
			/// </summary>
			public class EmbeddedPatterns
			{
				[DeserializeAs(Name = "ptz_patterns")]
				public List<Pattern> Collection { get; set; }

				[DeserializeAs(Name = "_links")]
				public GlobalLinks Links { get; set; }

				public class GlobalLinks
				{
					[DeserializeAs(Name = "/dranetia/rel/halt")]
					public string Halt { get; set; }
				}

				public class Pattern
				{
					[DeserializeAs(Name = "description")]
					public string Description { get; set; }

					[DeserializeAs(Name = "_links")]
					public PatternLinks Links { get; set; }

					[DeserializeAs(Name = "name")]
					public string Name { get; set; }

					public class PatternLinks
					{
						[DeserializeAs(Name = "self")]
						public string Self { get; set; }

						[DeserializeAs(Name = "/dranetia/rel/trigger")]
						public string Trigger { get; set; }
					}
				}
			}

			/// <summary>
			/// Presets, with collection-level add_preset, add_digital_preset and trigger_preset
			/// links; each preset also carries its own self, trigger, reposition and delete links.
			/// </summary>
			public class EmbeddedPresets
			{
				[DeserializeAs(Name = "ptz_presets")]
				public List<Preset> Collection { get; set; }

				[DeserializeAs(Name = "_links")]
				public GlobalLinks Links { get; set; }

				public class GlobalLinks
				{
					[DeserializeAs(Name = "/dranetia/rel/add_digital_preset")]
					public string AddDigitalPreset { get; set; }

					[DeserializeAs(Name = "/dranetia/rel/add_preset")]
					public string AddPreset { get; set; }

					[DeserializeAs(Name = "/dranetia/rel/trigger_preset")]
					public string TriggerPreset { get; set; }
				}

				public class Preset
				{
					[DeserializeAs(Name = "index")]
					public int Index { get; set; }

					[DeserializeAs(Name = "digital")]
					public bool IsDigital { get; set; }

					[DeserializeAs(Name = "description")]
					public string Description { get; set; }

					[DeserializeAs(Name = "_links")]
					public PresetLinks Links { get; set; }

					[DeserializeAs(Name = "name")]
					public string Name { get; set; }

					/// <summary>
					/// Per-preset type tag, read from _type in the same way as the controller's
					/// Type.
					/// </summary>
					[DeserializeAs(Name = "_type")]
					public string Type { get; set; }

					/// <summary>
					/// Preset coordinates are floats, unlike the controller's integer PositionX,
					/// PositionY and PositionZ.
					/// </summary>
					[DeserializeAs(Name = "x")]
					public float X { get; set; }

					[DeserializeAs(Name = "y")]
					public float Y { get; set; }

					[DeserializeAs(Name = "z")]
					public float Z { get; set; }

					public class PresetLinks
					{
						[DeserializeAs(Name = "/dranetia/rel/delete")]
						public string Delete { get; set; }

						[DeserializeAs(Name = "/dranetia/rel/reposition")]
						public string Reposition { get; set; }

						[DeserializeAs(Name = "self")]
						public string Self { get; set; }

						[DeserializeAs(Name = "/dranetia/rel/trigger")]
						public string Trigger { get; set; }
					}
				}
			}

			/// <summary>
			/// Inlined lock resource with an integer expire value, a lock id, a lock flag and an
			/// owner string; PtzLockInfo keeps only the expire and flag values.
			/// </summary>
			public class EmbeddedPtzlock
			{
				[DeserializeAs(Name = "expire")]
				public int Expire { get; set; }

				[DeserializeAs(Name = "id")]
				public string Id { get; set; }

				[DeserializeAs(Name = "lock")]
				public bool IsLocked { get; set; }

				[DeserializeAs(Name = "owner")]
				public string Owner { get; set; }
			}
		}

		/// <summary>
		/// All eight nested classes have the same two integer fields, max and min, so a limit is
		/// found by choosing the property for its axis. An axis missing from the JSON leaves its
		/// property null.
		/// </summary>
		public class ControllerLimits
		{
			[DeserializeAs(Name = "vfocus")]
			public FocusVelocityLimits FocusVelocity { get; set; }

			[DeserializeAs(Name = "viris")]
			public IrisVelocityLimits IrisVelocity { get; set; }

			[DeserializeAs(Name = "x")]
			public PanLimits Pan { get; set; }

			[DeserializeAs(Name = "vx")]
			public PanVelocityLimits PanVelocity { get; set; }

			[DeserializeAs(Name = "y")]
			public TiltLimits Tilt { get; set; }

			[DeserializeAs(Name = "vy")]
			public TiltVelocityLimits TiltVelocity { get; set; }

			[DeserializeAs(Name = "z")]
			public ZoomLimits Zoom { get; set; }

			[DeserializeAs(Name = "vz")]
			public ZoomVelocityLimits ZoomVelocity { get; set; }

			public class FocusVelocityLimits
			{
				[DeserializeAs(Name = "max")]
				public int Max { get; set; }

				[DeserializeAs(Name = "min")]
				public int Min { get; set; }
			}

			public class IrisVelocityLimits
			{
				[DeserializeAs(Name = "max")]
				public int Max { get; set; }

				[DeserializeAs(Name = "min")]
				public int Min { get; set; }
			}

			public class PanLimits
			{
				[DeserializeAs(Name = "max")]
				public int Max { get; set; }

				[DeserializeAs(Name = "min")]
				public int Min { get; set; }
			}

			public class PanVelocityLimits
			{
				[DeserializeAs(Name = "max")]
				public int Max { get; set; }

				[DeserializeAs(Name = "min")]
				public int Min { get; set; }
			}

			public class TiltLimits
			{
				[DeserializeAs(Name = "max")]
				public int Max { get; set; }

				[DeserializeAs(Name = "min")]
				public int Min { get; set; }
			}

			public class TiltVelocityLimits
			{
				[DeserializeAs(Name = "max")]
				public int Max { get; set; }

				[DeserializeAs(Name = "min")]
				public int Min { get; set; }
			}

			public class ZoomLimits
			{
				[DeserializeAs(Name = "max")]
				public int Max { get; set; }

				[DeserializeAs(Name = "min")]
				public int Min { get; set; }
			}

			public class ZoomVelocityLimits
			{
				[DeserializeAs(Name = "max")]
				public int Max { get; set; }

				[DeserializeAs(Name = "min")]
				public int Min { get; set; }
			}
		}

		/// <summary>
		/// Link strings by relation name. Only patterns, presets and ptzlock have embedded
		/// counterparts; edit, self, refresh and view_object do not.
		/// </summary>
		public class ControllerLinks
		{
			[DeserializeAs(Name = "edit")]
			public string Edit { get; set; }

			[DeserializeAs(Name = "/dranetia/rel/patterns")]
			public string Patterns { get; set; }

			[DeserializeAs(Name = "/dranetia/rel/presets")]
			public string Presets { get; set; }

			[DeserializeAs(Name = "/dranetia/rel/ptzlock")]
			public string PtzLock { get; set; }

			[DeserializeAs(Name = "/dranetia/rel/refresh")]
			public string Refresh { get; set; }

			[DeserializeAs(Name = "self")]
			public string Self { get; set; }

			[DeserializeAs(Name = "/dranetia/rel/view_object")]
			public string ViewObject { get; set; }
		}
	}

	#endregion
}
