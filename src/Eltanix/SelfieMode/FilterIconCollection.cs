/*
 * Holds one icon sprite per selfie filter, in the order of Globals.SelfieModeFilters, and builds a
 * lookup when the asset is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Eltanix.SelfieMode
{
	[CreateAssetMenu( fileName = "Filter Icon Collection", menuName = "Ben 10/Filter Icon Collection" )]
	public class FilterIconCollection : ScriptableObject
	{
		[SerializeField]
		private		Sprite[]										m_filterIcons		= new Sprite[Globals.SelfieModeFilters.Length];
		private		Dictionary<SelfieModeFilters, Sprite>			m_filterToIcon		= null;
		
		private void OnEnable()
		{
			m_filterToIcon = new Dictionary<SelfieModeFilters, Sprite>();

			// Pairs by position up to the shorter list; Dictionary.Add throws if
			// Globals.SelfieModeFilters repeats a value.
			int numFilters = Mathf.Min( Globals.SelfieModeFilters.Length, m_filterIcons.Length );
			for ( int i = 0; i < numFilters; ++i )
			{
				SelfieModeFilters	filter	= Globals.SelfieModeFilters[i];
				Sprite	icon	= m_filterIcons[i];
				m_filterToIcon.Add( filter, icon );
			}
		}

		/// <summary>
		/// False for filters beyond the icon array's length; an empty slot gives true with a null
		/// sprite.
		/// </summary>
		public bool TryGetIcon( SelfieModeFilters ofType, out Sprite icon )
		{
			return m_filterToIcon.TryGetValue( ofType, out icon );
		}
	}
}
