/// <summary>
/// Units an ingredient amount can be given in: spoon, cup, bowl or piece.
/// </summary>
public enum IngredientUnit {
	Spoon = 0,
	Cup = 1,
	Bowl = 2,
	Piece = 3
}
