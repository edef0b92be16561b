/*
 * Gives static access to an AdFlowController: each new locator overwrites the shared field that
 * Instance returns.
 */
using UnityEngine;
using System;

namespace Zalvevex
{
	[Obsolete("Consider using injection instead")]
	public class AdFlowControllerLocator
	{	
		private static AdFlowController _adFlowController;

		public AdFlowControllerLocator(AdFlowController adFlowController)
		{
			_adFlowController = adFlowController;
		}

		public static AdFlowController Instance { get { return _adFlowController; }}
	}
}
