/*
 * Attack kinds, and lane slots numbered -1, 0 and 1 from left to right.
 */
namespace InfiniteRunner.Player {

	public enum AttackType {
		None = 0,
		Fixed = 1,
		Projectile = 2
	}

	public enum SlotPosition {
		Left = -1,
		Center = 0,
		Right = 1
	}
}
