// Stand-in for the HUD Navigation System asset (SickscoreGames.HUDNavigationSystem): holds the
// minimap settings, draws nothing.
using UnityEngine;

namespace SickscoreGames.HUDNavigationSystem
{
	public class HNSMapProfile : Object { }

	public class HUDNavigationSystem : MonoBehaviour
	{
		public bool useMinimap = true;
		public HNSMapProfile minimapProfile;
		public float minimapRadius = 50f;
		public float minimapScale = 1f;
	}
}
