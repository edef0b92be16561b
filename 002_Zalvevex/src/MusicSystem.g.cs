using Zalvevex.Sound;

namespace Zalvevex
{
	public class MusicSystem : InjectableFeature
	{
		public MusicSystem(Contexts contexts)
		{
			Add(new ChangeMusicOnGameoverSystem(contexts));
			Add(new ChangeMusicOnMainMenuSystem(contexts));
			Add(new ChangeMusicOnPreGameplaySystem(contexts));
			Add(new ChangeMusicOnGameplaySystem(contexts));
			Add(new ChangeMusicOnReviveSystem(contexts));
			Add(new ChangeMusicAfterReviveSystem(contexts));
		}
	}
}
