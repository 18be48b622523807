/*
 * Maps each SelfieModeFilters value to one camera filter component, and adds, finds, enables,
 * disables or removes that component on a GameObject. AddFilter and GetFilterOfType hold two
 * switches that must name the same component for each value, because the other methods find a
 * filter only through GetFilterOfType. A value without its own case maps to the rain filter in
 * both switches. The bulk methods walk Globals.SelfieModeFilters, so they touch only the filters
 * listed there.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
	public static class FilterFactory
	{
		/// <summary>
		/// Attaches a new component for the given value; nothing here checks whether one is already
		/// on the object, and GetFilterOfType returns only the first it finds.
		/// </summary>
		public static void AddFilter( GameObject obj, SelfieModeFilters type )
		{
			switch ( type )
			{
			// Each case here must name the same component as the matching case in GetFilterOfType,
			// or a filter added here could not be found, enabled or removed later.
			case SelfieModeFilters.FILTER_ONE:
				obj.AddComponent<CameraFilterPack_FX_Ascii>();
				break;

			case SelfieModeFilters.FILTER_TWO:
				obj.AddComponent<CameraFilterPack_TV_ARCADE>();
				break;

			case SelfieModeFilters.FILTER_THREE:
				obj.AddComponent<CameraFilterPack_TV_Old_Movie>();
				break;

			case SelfieModeFilters.FILTER_FOUR:
				obj.AddComponent<CameraFilterPack_Oculus_NightVision1>();
				break;

			case SelfieModeFilters.FILTER_FIVE:
				obj.AddComponent<CameraFilterPack_Drawing_BluePrint>();
				break;

			case SelfieModeFilters.FILTER_SIX:
				obj.AddComponent<CameraFilterPack_Drawing_Paper>();
				break;

			case SelfieModeFilters.FILTER_SEVEN:
				obj.AddComponent<CameraFilterPack_Distortion_Flag>();
				break;

			case SelfieModeFilters.FILTER_EIGHT:
				obj.AddComponent<CameraFilterPack_AAA_WaterDrop>();
				break;

			case SelfieModeFilters.FILTER_NINE:
				obj.AddComponent<CameraFilterPack_FX_Hexagon_Black>();
				break;

			case SelfieModeFilters.FILTER_TEN:
				obj.AddComponent<CameraFilterPack_FX_Funk>();
				break;

			case SelfieModeFilters.FILTER_ELEVEN:
				obj.AddComponent<CameraFilterPack_Gradients_Ansi>();
				break;

			case SelfieModeFilters.FILTER_TWELVE:
				obj.AddComponent<CameraFilterPack_Gradients_Desert>();
				break;

			case SelfieModeFilters.FILTER_THIRTEEN:
				obj.AddComponent<CameraFilterPack_Gradients_ElectricGradient>();
				break;

			case SelfieModeFilters.FILTER_FOURTEEN:
				obj.AddComponent<CameraFilterPack_Gradients_FireGradient>();
				break;

			case SelfieModeFilters.FILTER_FIFTEEN:
				obj.AddComponent<CameraFilterPack_Gradients_Hue>();
				break;

			case SelfieModeFilters.FILTER_SIXTEEN:
				obj.AddComponent<CameraFilterPack_Gradients_NeonGradient>();
				break;

			case SelfieModeFilters.FILTER_SEVENTEEN:
				obj.AddComponent<CameraFilterPack_Gradients_Rainbow>();
				break;

			case SelfieModeFilters.FILTER_EIGHTEEN:
				obj.AddComponent<CameraFilterPack_Gradients_Stripe>();
				break;

			case SelfieModeFilters.FILTER_NINETEEN:
				obj.AddComponent<CameraFilterPack_Gradients_Tech>();
				break;

			case SelfieModeFilters.FILTER_TWENTY:
				obj.AddComponent<CameraFilterPack_Gradients_Therma>();
				break;

			case SelfieModeFilters.FILTER_TWENTY_ONE:
				obj.AddComponent<CameraFilterPack_3D_Anomaly>();
				break;

			case SelfieModeFilters.FILTER_TWENTY_TWO:
				obj.AddComponent<CameraFilterPack_3D_Binary>();
				break;

			case SelfieModeFilters.FILTER_TWENTY_THREE:
				obj.AddComponent<CameraFilterPack_3D_Snow>();
				break;

			case SelfieModeFilters.FILTER_TWENTY_FOUR:
				obj.AddComponent<CameraFilterPack_3D_Computer>();
				break;

			case SelfieModeFilters.FILTER_TWENTY_FIVE:
				obj.AddComponent<CameraFilterPack_Drawing_Crosshatch>();
				break;

			case SelfieModeFilters.FILTER_TWENTY_SIX:
				obj.AddComponent<CameraFilterPack_3D_Myst>();
				break;

			case SelfieModeFilters.FILTER_TWENTY_SEVEN:
				obj.AddComponent<CameraFilterPack_OldFilm_Cutting1>();
				break;

			case SelfieModeFilters.FILTER_TWENTY_EIGHT:
				obj.AddComponent<CameraFilterPack_Blizzard>();
				break;

			case SelfieModeFilters.FILTER_TWENTY_NINE:
				obj.AddComponent<CameraFilterPack_3D_Matrix>();
				break;

			// Any enum value not listed above gets the rain filter; the default in GetFilterOfType
			// matches it, so these filters stay findable.
			default:
				obj.AddComponent<CameraFilterPack_Atmosphere_Rain>();
				break;
			}
		}

		/// <summary>
		/// Object.Destroy takes effect at the end of the current frame, so GetFilterOfType on the
		/// same frame can still return the component being removed.
		/// </summary>
		public static void RemoveFilterOfType( GameObject obj, SelfieModeFilters type )
		{
			Object.Destroy( GetFilterOfType( obj, type ) );
		}

		/// <summary>
		/// Returns the first component of the mapped type on obj, or Unity's null when there is
		/// none; callers test it with Unity's object truth check, which is also false for destroyed
		/// components.
		/// </summary>
		public static MonoBehaviour GetFilterOfType( GameObject obj, SelfieModeFilters type )
		{
			switch ( type )
			{
			// Each return mirrors the AddFilter case for the same value.
			case SelfieModeFilters.FILTER_ONE:					return obj.GetComponent<CameraFilterPack_FX_Ascii>();
			case SelfieModeFilters.FILTER_TWO:					return obj.GetComponent<CameraFilterPack_TV_ARCADE>();
			case SelfieModeFilters.FILTER_THREE:				return obj.GetComponent<CameraFilterPack_TV_Old_Movie>();
			case SelfieModeFilters.FILTER_FOUR:				return obj.GetComponent<CameraFilterPack_Oculus_NightVision1>();
			case SelfieModeFilters.FILTER_FIVE:				return obj.GetComponent<CameraFilterPack_Drawing_BluePrint>();
			case SelfieModeFilters.FILTER_SIX:					return obj.GetComponent<CameraFilterPack_Drawing_Paper>();
			case SelfieModeFilters.FILTER_SEVEN:				return obj.GetComponent<CameraFilterPack_Distortion_Flag>();
			case SelfieModeFilters.FILTER_EIGHT:				return obj.GetComponent<CameraFilterPack_AAA_WaterDrop>();
			case SelfieModeFilters.FILTER_NINE:				return obj.GetComponent<CameraFilterPack_FX_Hexagon_Black>();
			case SelfieModeFilters.FILTER_TEN:					return obj.GetComponent<CameraFilterPack_FX_Funk>();
			case SelfieModeFilters.FILTER_ELEVEN:				return obj.GetComponent<CameraFilterPack_Gradients_Ansi>();
			case SelfieModeFilters.FILTER_TWELVE:				return obj.GetComponent<CameraFilterPack_Gradients_Desert>();
			case SelfieModeFilters.FILTER_THIRTEEN:			return obj.GetComponent<CameraFilterPack_Gradients_ElectricGradient>();
			case SelfieModeFilters.FILTER_FOURTEEN:			return obj.GetComponent<CameraFilterPack_Gradients_FireGradient>();
			case SelfieModeFilters.FILTER_FIFTEEN:				return obj.GetComponent<CameraFilterPack_Gradients_Hue>();
			case SelfieModeFilters.FILTER_SIXTEEN:				return obj.GetComponent<CameraFilterPack_Gradients_NeonGradient>();
			case SelfieModeFilters.FILTER_SEVENTEEN:			return obj.GetComponent<CameraFilterPack_Gradients_Rainbow>();
			case SelfieModeFilters.FILTER_EIGHTEEN:			return obj.GetComponent<CameraFilterPack_Gradients_Stripe>();
			case SelfieModeFilters.FILTER_NINETEEN:			return obj.GetComponent<CameraFilterPack_Gradients_Tech>();
			case SelfieModeFilters.FILTER_TWENTY:				return obj.GetComponent<CameraFilterPack_Gradients_Therma>();
			case SelfieModeFilters.FILTER_TWENTY_ONE:			return obj.GetComponent<CameraFilterPack_3D_Anomaly>();
			case SelfieModeFilters.FILTER_TWENTY_TWO:			return obj.GetComponent<CameraFilterPack_3D_Binary>();
			case SelfieModeFilters.FILTER_TWENTY_THREE:		return obj.GetComponent<CameraFilterPack_3D_Snow>();
			case SelfieModeFilters.FILTER_TWENTY_FOUR:			return obj.GetComponent<CameraFilterPack_3D_Computer>();
			case SelfieModeFilters.FILTER_TWENTY_FIVE:			return obj.GetComponent<CameraFilterPack_Drawing_Crosshatch>();
			case SelfieModeFilters.FILTER_TWENTY_SIX:			return obj.GetComponent<CameraFilterPack_3D_Myst>();
			case SelfieModeFilters.FILTER_TWENTY_SEVEN:		return obj.GetComponent<CameraFilterPack_OldFilm_Cutting1>();
			case SelfieModeFilters.FILTER_TWENTY_EIGHT:		return obj.GetComponent<CameraFilterPack_Blizzard>();
			case SelfieModeFilters.FILTER_TWENTY_NINE:		return obj.GetComponent<CameraFilterPack_3D_Matrix>();
			default:											return obj.GetComponent<CameraFilterPack_Atmosphere_Rain>();
			}
		}

		/// <summary>
		/// Does nothing when the filter has not been added; it never adds one.
		/// </summary>
		public static void EnableFilterOfType( GameObject obj, SelfieModeFilters type )
		{
			MonoBehaviour filter = GetFilterOfType( obj, type );
			if ( filter )
			{
				filter.enabled = true;
			}
		}

		/// <summary>
		/// Disables rather than removes, so EnableFilterOfType can later switch one filter back on
		/// without adding it again.
		/// </summary>
		public static void DisableAllFilters( GameObject obj )
		{
			// Only listed values are visited, so a component added for an unlisted value keeps its
			// enabled state.
			SelfieModeFilters[] filters = Globals.SelfieModeFilters;
			for ( int i = 0; i < filters.Length; ++i )
			{
				SelfieModeFilters filter = filters[i];
				MonoBehaviour go = GetFilterOfType( obj, filter );
				if ( go )
				{
					go.enabled = false;
				}
			}
		}

		/// <summary>
		/// Each listed entry gets a fresh AddFilter call, so calling this twice on one object adds
		/// each filter again.
		/// </summary>
		public static void AddAllFilters( GameObject obj )
		{
			SelfieModeFilters[] filters = Globals.SelfieModeFilters;
			for ( int i = 0; i < filters.Length; ++i )
			{
				var filter = filters[i];
				AddFilter( obj, filter );
			}
		}

		/// <summary>
		/// Destruction is deferred by Object.Destroy, so the components remain until the frame
		/// ends.
		/// </summary>
		public static void RemoveAllFilters( GameObject obj )
		{
			SelfieModeFilters[] filters = Globals.SelfieModeFilters;
			for ( int i = 0; i < filters.Length; ++i )
			{
				SelfieModeFilters filter = filters[i];
				RemoveFilterOfType( obj, filter );
			}
		}
	}
}
