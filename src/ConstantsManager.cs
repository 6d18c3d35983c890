public class ConstantsManager {

	/// <summary>
	/// Keys of the saved preferences, used through ToString().
	/// </summary>
	public enum PROPERTIES {
		OPTIONS_MUSIC,
		OPTIONS_SOUND,
		OPTIONS_VIBRATION,
		OPTIONS_LANGUAGE,
		INPUT_COUNTER
	}

	/// <summary>
	/// Animator bool parameters, named exactly like the values.
	/// </summary>
	public enum ANIMATION_PARAMETERS {
		SHOW
	}
}
