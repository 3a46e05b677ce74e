/// <summary>
/// Values of Control.movementIndexStatus in the left and right swipe tutorial: Control.Start sets
/// RIGHT, a right swipe sets LEFT and the left swipe that follows ends the tutorial with 0.
/// </summary>
public class SidewayMove {
	public const int LEFT = 1;
	public const int RIGHT = 2;
}
