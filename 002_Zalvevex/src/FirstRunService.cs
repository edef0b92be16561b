using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
	/// <summary>
	/// The first run lasts until the player reaches the first bonfire; that is saved, so later
	/// launches are not first runs.
	/// </summary>
	public class FirstRunService
	{
		private const string FirstBonfireKey = "tbs.meta.firstBonfireUnlocked";

		[Inject] private readonly IStorageService _storage;

		public bool IsFirstRun
		{
			get { return _storage.GetInt(FirstBonfireKey, 0) == 0; }
		}

		/// <summary>
		/// Ends the first run; the bonfire's first-run trigger is switched off.
		/// </summary>
		public void FirstBonfireUnlocked(GameObject trigger)
		{
			_storage.SetInt(FirstBonfireKey, 1);
			trigger.SetActive(false);
		}
	}
}
