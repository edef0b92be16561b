/*
 * Tracks internet reachability by pinging a host every 20 seconds outside Gameplay, and notifies
 * meta-context listeners when the result changes. The constructor starts this cycle at once, so
 * the meta context must already have a game state. Each check runs as a coroutine on the
 * UpdateManager. It reports through NetworkConnectionChanged, which updates hasNetworkConnection
 * and notifies listeners only when the value flips.
 */
using System.Collections;
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Network
{
	public class NetworkService
	{
		private readonly Contexts _contexts;
		private readonly NetworkConfig _config;
		private readonly UpdateManager _updateManager;

		/// <summary>
		/// Starts false, so a failed first check notifies nobody while a successful first check
		/// does.
		/// </summary>
		public bool hasNetworkConnection;

		private IGroup<MetaEntity> _listeners;

	    [Inject]
	    public NetworkService(
	        Contexts contexts,
	        NetworkConfig config,
	        UpdateManager updateManager
	    )
	    {
	        _contexts = contexts;
	        _config = config;
	        _updateManager = updateManager;

	        _listeners = _contexts.meta.GetGroup(MetaMatcher.NetworkStatusChangedListener);

	        PingAndCheckConnection();
		}
	    
	    private void PingAndCheckConnection()
		{
			    if (_contexts.meta.gameState.current != GameState.Gameplay)
		        {
		            _updateManager.StartCoroutine(CheckRoutine());
		        }

			// Reschedules itself whether or not a check ran, so checks pause only while in
			// Gameplay.
			Timer.InvokeDelayed(20f, PingAndCheckConnection);
		}
	    
	    private IEnumerator CheckRoutine(string ip=null)
		{
			var startTime = Time.realtimeSinceStartup;

			var ping = new Ping(string.IsNullOrEmpty(ip) ? "8.8.8.8" : ip);

			yield return null;

			while (true)
			{
				if (ping.isDone && ping.time >= 0)
				{
					NetworkConnectionChanged(true);

					yield break;
				}

				// A ping still pending, or one that finished with a negative time, fails once the
				// elapsed real time exceeds the timeout; with a timeout of 5 and a start at 10.0,
				// the first frame past 15.0 reports false.
				if (Time.realtimeSinceStartup - startTime > _config.timeout)
				{
					NetworkConnectionChanged(false);

					yield break;
				}

				yield return null;
			}
		}

		private void NetworkConnectionChanged(bool isConnected)
		{
			if (isConnected != hasNetworkConnection)
			{
				hasNetworkConnection = isConnected;

				NotifyNetworkStateListeners(hasNetworkConnection);
			}
		}

	    private void NotifyNetworkStateListeners(bool isConnected)
	    {
	        foreach (var entity in _listeners)
	        {
	            entity.networkStatusChangedListener.instance.OnNetworkStatusChanged(isConnected);
	        }
	    }
	}
}
