using UnityEngine.SceneManagement;

public static class LevelManager {

	/// <summary>
	/// Each value is the name of its scene.
	/// </summary>
	public enum SCENES {
		LOGO,
		MAIN_MENU,
		GAME
	}

	public static void Load(SCENES scene){
		SceneManager.LoadScene(scene.ToString());
	}

	public static void LoadWithoutLogo(SCENES scene){
		SceneManager.LoadScene(scene.ToString());
	}

	public static void RestartLevel(){
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
