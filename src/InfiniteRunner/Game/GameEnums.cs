/*
 * Declares the value-only enums the runner game uses for menu clicks, GUI screens, game-over
 * causes, missions, power-ups, social achievements, sound effects and tutorial steps; they hold no
 * state and no methods.
 */
namespace InfiniteRunner.Game {

	public enum ClickType {
		StartGame = 0,
		Stats = 1,
		Store = 2,
		EndGame = 3,
		Restart = 4,
		MainMenu = 5,
		MainMenuRestart = 6,
		Pause = 7,
		Resume = 8,
		ToggleTutorial = 9,
		Missions = 10,
		StorePurchase = 11,
		StoreNext = 12,
		StorePrevious = 13,
		StoreTogglePowerUps = 14,
		MainMenuFromStore = 15,
		EndGameFromStore = 16,
		Facebook = 17,
		Twitter = 18,
		Revive = 19,
		EndGameFromRevive = 20
	}

	public enum GUIState {
		MainMenu = 0,
		InGame = 1,
		EndGame = 2,
		Store = 3,
		Stats = 4,
		Pause = 5,
		Tutorial = 6,
		Missions = 7,
		Revive = 8,
		InGameMissions = 9,
		Inactive = 10
	}

	public enum GameOverType {
		Wall = 0,
		JumpObstacle = 1,
		DuckObstacle = 2,
		Pit = 3,
		Quit = 4
	}

	public enum MissionType {
		NoviceRunner = 0,
		CompetentRunner = 1,
		ExpertRunner = 2,
		/// <summary>
		/// Missions come in groups of four: novice, competent, expert, then a Complete entry.
		/// Runner missions are 0 to 3, coin missions 4 to 7 and play-count missions 8 to 11.
		/// </summary>
		RunnerComplete = 3,
		NoviceCoinCollector = 4,
		CompetentCoinCollector = 5,
		ExpertCoinCollector = 6,
		CoinCollectorComplete = 7,
		NovicePlayCount = 8,
		CompetentPlayCount = 9,
		ExpertPlayCount = 10,
		PlayCountComplete = 11,
		/// <summary>
		/// None comes after the last group, at 12.
		/// </summary>
		None = 12
	}

	public enum PowerUpTypes {
		DoubleCoin = 0,
		CoinMagnet = 1,
		Invincibility = 2,
		SpeedIncrease = 3,
		/// <summary>
		/// None is the last value, 4, after the four power-up kinds.
		/// </summary>
		None = 4
	}

	public enum SocialAchievementID {
		ExpertRunner = 0,
		ExpertCoinCollector = 1,
		ExpertPlayer = 2
	}

	public enum SoundEffects {
		ObstacleCollisionSoundEffect = 0,
		CoinSoundEffect = 1,
		PowerUpSoundEffect = 2,
		GameOverSoundEffect = 3,
		GUITapSoundEffect = 4
	}

	public enum TutorialType {
		Jump = 0,
		Slide = 1,
		Strafe = 2,
		Attack = 3,
		Turn = 4,
		GoodLuck = 5
	}
}
