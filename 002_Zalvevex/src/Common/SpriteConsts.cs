namespace Zalvevex.Common
{
	/// <summary>
	/// Rich-text pieces that draw the game's sprites inside TextMeshPro labels.
	/// </summary>
	public static class SpriteConsts
	{
		public static string CoinPrice(int coins)
		{
			return coins + "<sprite name=coin>";
		}
	}
}
