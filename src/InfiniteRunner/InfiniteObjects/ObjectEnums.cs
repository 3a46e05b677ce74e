/*
 * Declares coin, object and platform-slope kinds; ObjectType ends with Last at 5.
 */
namespace InfiniteRunner.InfiniteObjects {

	public enum CoinType {
		Primary = 0,
		Secondary = 1
	}

	public enum ObjectType {
		Platform = 0,
		Scene = 1,
		Obstacle = 2,
		PowerUp = 3,
		Coin = 4,
		Last = 5
	}

	public enum PlatformSlope {
		None = 0,
		Up = 1,
		Down = 2
	}
}
