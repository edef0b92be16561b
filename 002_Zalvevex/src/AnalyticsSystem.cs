/*
 * Named feature that holds the TreasureData analytics system so it is injected along with the
 * other systems.
 */
using Entitas;
using Zalvevex.Analytics;
using Zalvevex.Analytics.TreasureData;

namespace Zalvevex
{
	public class AnalyticsSystem : InjectableFeature
	{
		public AnalyticsSystem(Contexts contexts) : base("Analytics Service")
		{
			Add(new TreasureDataSystem(contexts));
		}
	}
}
