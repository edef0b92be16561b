/*
 * Asset holding the timeout, in seconds, after which a connection check fails.
 */
using Zalvevex;
using UnityEngine;
using Zenject;

namespace Zalvevex.Network 
{

	[CreateAssetMenu(menuName = "Config/NetworkConfig")]

	public class NetworkConfig :  ScriptableObject
	{
	  public int timeout;
	}

}
