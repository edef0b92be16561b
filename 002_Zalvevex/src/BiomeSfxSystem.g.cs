using Zalvevex.Sound;

namespace Zalvevex
{
	public class BiomeSfxSystem : InjectableFeature
	{
		public BiomeSfxSystem(Contexts contexts)
		{
			Add(new StartAmbientSystem(contexts));
			Add(new ChangeAmbientSystem(contexts));
			Add(new StopAmbientSystem(contexts));
			Add(new PlayFirstSoundSystem(contexts));
			Add(new PlayNextSoundSystem(contexts));
			Add(new StopPlayingSoundsSystem(contexts));
		}
	}
}
