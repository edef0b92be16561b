namespace Zalvevex.Session
{
	public class SessionSystem : InjectableFeature
	{
		public SessionSystem(Contexts contexts)
		{
			Add(new InitSessionsCountSystem(contexts));
			Add(new IncrementSessionsCountSystem(contexts));
			Add(new SaveSessionsCountSystem(contexts));
		}
	}
}
