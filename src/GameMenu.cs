/*
 * Pauses and resumes gameplay through a pause panel. Showing the panel sets Time.timeScale to 0
 * and plays a whistle, while closing, restarting or leaving sets it back to 1. Start hides both
 * panels, so the scene opens unpaused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMenu : MonoBehaviour {

	public GameObject PanelPausa;
	public GameObject PanelOpciones;

	private void Start () {
		reiniciarPaneles();
	}

	public bool IsPaused(){
		return PanelPausa.activeInHierarchy;
	}

	public void MostrarPanelPausa(){
		// The guard stops a repeated pause request from replaying the whistle.
		if(!PanelPausa.activeInHierarchy){
			Time.timeScale = 0;
			PanelPausa.SetActive(true);
			GameManager.instance.PlayWhistle();
		}
	}

	public void CerrarPanelPausa(){
		Time.timeScale = 1;
		reiniciarPaneles();
	}

	public void ReiniciarPartida(){
		Time.timeScale = 1;
		reiniciarPaneles();
		LevelManager.RestartLevel();
	}

	public void VolverMenuPrincipal(){
		// Time scale persists across scene loads, so it is reset here or the menu would open
		// frozen.
		Time.timeScale = 1;
		LevelManager.LoadWithoutLogo(LevelManager.SCENES.MAIN_MENU);
	}

	private void reiniciarPaneles(){
		PanelPausa.SetActive(false);
		PanelOpciones.SetActive(false);
	}
}
