/*
 * Declares the object-location and section-selection enums and a plain struct of spawn settings;
 * the struct has only public fields and no logic.
 */
namespace InfiniteRunner.InfiniteGenerator {

	public enum ObjectLocation {
		Center = 0,
		Left = 1,
		Right = 2,
		Last = 3
	}

	public struct ObjectSpawnData {
		public float largestScene;
		public bool useWidthBuffer;
		public int slotPositions;
		public int section;
		public bool sectionTransition;
		public int prevSection;
		public bool turnSpawned;
	}

	public enum SectionSelectionType {
		ProbabilityRandom = 0,
		ProbabilityLoop = 1,
		Linear = 2,
		None = 3
	}
}
