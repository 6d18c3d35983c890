/*
 * Main menu controller. Start hides the options, credits and exit panels, greys out the ranking
 * button when the Play Games manager reports no sign-in, and adds one to a saved counter on every
 * menu start. Escape toggles the exit panel, and ShowRanking tries to sign in when needed before
 * opening the leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour {

	public GameObject PanelOpciones;
	public GameObject PanelCreditos;
	public GameObject PanelSalir;

	public Image RankingButton;

	private void Start(){
		PanelOpciones.SetActive(false);
		PanelCreditos.SetActive(false);
		PanelSalir.SetActive(false);

		if (GPGManager.instance != null) {
			// Si el Ranking no está activo lo bloqueo
			if (!GPGManager.instance.isAutenticated){
				RankingButton.color = new Color32(200,200,200,128);	
			}
		}
		
		PlayerPrefsExtended.SetInt(ConstantsManager.PROPERTIES.INPUT_COUNTER.ToString(), 
		                           PlayerPrefsExtended.GetInt(ConstantsManager.PROPERTIES.INPUT_COUNTER.ToString())+1);
	}

	private void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(PanelSalir.activeInHierarchy){
				PanelSalir.SetActive(false);
			}else{
				PanelSalir.SetActive(true);
			}
		}
	}

	public void Play(){
		LevelManager.Load(LevelManager.SCENES.GAME);
	}

	public void Options(){
		PanelOpciones.SetActive(true);
	}

	public void Credits(){
		PanelCreditos.SetActive(true);
	}

	public void Exit(){
		PanelSalir.SetActive(true);
	}
	
	public void ExitGame(){
		Application.Quit();
	}

	
	public void ShowRanking(){

		if(GPGManager.instance != null){
			if(GPGManager.instance.isAutenticated){
				RankingButton.color = new Color(255,255,255,255);
				GPGManager.instance.ShowLeaderBoard();
			}else{
				// isAutenticated is checked right after this call, so the leaderboard opens here
				// only if the flag is already true when Authenticate returns.
				GPGManager.instance.Authenticate();
				// Si es correcta la autenticancion muestra el ranking
				if( GPGManager.instance.isAutenticated){
					RankingButton.color = new Color(255,255,255,255);
					// Show ranking
					GPGManager.instance.ShowLeaderBoard();
				}
			}
		}else{
			// Without a manager instance the button stays greyed and nothing opens.
			RankingButton.color = new Color32(200,200,200,128);
		}

	}
}
