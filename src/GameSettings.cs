public class GameSettings {
	public DifficultySettings Difficulty=new DifficultySettings();
}

public class DifficultySettings {
	// Speed of the grappling arm, in world units a second.
	public float grapleSpeed=5f;
}
