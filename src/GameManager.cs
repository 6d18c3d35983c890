using UnityEngine;

/// <summary>
/// Runs the clock of the game scene: goals add time, conceded balls take it off, and at zero the
/// goals go to the ranking and the main menu opens.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class GameManager : MonoBehaviour {

	public static GameManager instance;

	public float time = 60;
	public int goals;
	public BallsGenerator ballsGenerator;
	public AudioClip kick;
	public AudioClip whistle;

	void Awake(){
		instance = this;
	}

	void Update(){
		time -= Time.deltaTime;
		if (time <= 0) {
			PlayWhistle();
			Debug.Log("Final goals: " + goals);
			if (GPGManager.instance != null) {
				GPGManager.instance.ReportScore(goals);
			}
			LevelManager.LoadWithoutLogo(LevelManager.SCENES.MAIN_MENU);
		}
	}

	public void Goal(float bonusTime){
		time += bonusTime;
		goals++;
		ballsGenerator.IncreaseDifficulty();
		Debug.Log("Goal! time: " + time.ToString("F1") + " goals: " + goals);
	}

	public void GoalPost(float bonusTime){
		time -= bonusTime;
		// Vibration counts as on until the player turns it off.
		if (PlayerPrefsExtended.GetBool(ConstantsManager.PROPERTIES.OPTIONS_VIBRATION.ToString(), true)) {
			Handheld.Vibrate();
		}
		Debug.Log("Goal conceded! time: " + time.ToString("F1") + " goals: " + goals);
	}

	public void PlayKick(){
		playSound(kick);
	}

	public void PlayWhistle(){
		playSound(whistle);
	}

	private void playSound(AudioClip clip){
		// As in Logo, sounds play only when the sound option is on; an unsaved option counts as on.
		if (PlayerPrefsExtended.GetBool(ConstantsManager.PROPERTIES.OPTIONS_SOUND.ToString(), true)) {
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}
}
