using System;
using System.Globalization;
using SmartLocalization;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : GameTest
{
    /// <summary>
    /// About 0.502, the alpha the ranking button is expected to show while no Play Games player is
    /// signed in.
    /// </summary>
    const float GREY = 128 / 255f;

    [Fact]
    public void Logo_PlaysItsClipOnlyWithSoundOn_AndOpensTheMainMenu()
    {
        Load("LOGO");
        Do("Logo.SonidoEspadas");
        Assert.Contains("Sound: espadas", TakeLog());
        // Muting the SFX channel before the second call shows that the logo's clip depends on that
        // channel alone.
        AudioManager.instance.SetVolume(false, AudioManager.AudioChannel.SFX);
        Do("Logo.SonidoEspadas");
        Assert.DoesNotContain("Sound:", TakeLog());
        Do("Logo.LoadMainScene");
        Assert.Equal("MAIN_MENU", Scene);
    }

    [Fact]
    public void MainMenuStart_HidesPanels_GreysRankingWhenSignedOut_AndCountsStarts()
    {
        Boot();
        MainMenu menu = Find<MainMenu>();
        Assert.False(menu.PanelOpciones.activeSelf || menu.PanelCreditos.activeSelf || menu.PanelSalir.activeSelf);
        Assert.Equal(GREY, menu.RankingButton.color.a);
        // The main menu is loaded a second time after Boot, so the counter reads 2: one per
        // main-menu start.
        Load("MAIN_MENU");
        Assert.Equal(2, PlayerPrefsExtended.GetInt("INPUT_COUNTER"));
    }

    [Fact]
    public void MainMenuButtons_ShowPanels_EscapeTogglesExit_ExitGameQuits_PlayOpensTheGame()
    {
        Boot();
        MainMenu menu = Find<MainMenu>();
        Do("MainMenu.Options");
        Do("MainMenu.Credits");
        // The three buttons each open their own panel and leave the others open, so all three are
        // active together.
        Do("MainMenu.Exit");
        Assert.True(menu.PanelOpciones.activeSelf && menu.PanelCreditos.activeSelf && menu.PanelSalir.activeSelf);
        // Escape toggles the exit panel: the first press closes it and the second opens it again.
        Do("key Escape");
        Assert.False(menu.PanelSalir.activeSelf);
        Do("key Escape");
        Assert.True(menu.PanelSalir.activeSelf);
        // Application.Quit in the stub only sets Engine.quit, so the test can still press Play
        // afterwards and reach the GAME scene.
        Do("MainMenu.ExitGame");
        Assert.True(Engine.quit);
        Do("MainMenu.Play");
        Assert.Equal("GAME", Scene);
    }

    [Fact]
    public void Ranking_SignsInWhenAsked_AndShowsTheBoard()
    {
        Boot();
        // The base constructor cleared the player, so the start-up sign-in during Boot failed;
        // only the ShowRanking request can sign in here.
        Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", "ana");
        Do("MainMenu.ShowRanking");
        Assert.True(GPGManager.instance.isAutenticated);
        Assert.Equal(255, Find<MainMenu>().RankingButton.color.a);
        Assert.Contains("Leaderboards", TakeLog());
    }

    [Fact]
    public void Ranking_StaysGrey_WhenSignInFails_OrWithoutGPGManager()
    {
        // No player is set, so the sign-in that ShowRanking asks for fails and no board is shown.
        Boot();
        Do("MainMenu.ShowRanking");
        Assert.Equal(GREY, Find<MainMenu>().RankingButton.color.a);
        Assert.DoesNotContain("Leaderboards", TakeLog());

        // Loading MAIN_MENU straight after a reset skips the LOGO scene, so the menu starts
        // without a GPGManager: the button starts at full alpha and greys only once ShowRanking
        // finds no manager.
        Engine.Reset();
        Engine.SceneBuilder = Program.Build;
        Load("MAIN_MENU");
        Assert.Equal(1, Find<MainMenu>().RankingButton.color.a);
        Do("MainMenu.ShowRanking");
        Assert.Equal(GREY, Find<MainMenu>().RankingButton.color.a);
    }

    [Fact]
    public void Options_MusicMutesAtOnce_AllAreSaved_AndCerrarPanelCloses()
    {
        Boot();
        Do("MainMenu.Options");
        // The music source lives on the AudioManager and is fetched before the reload, so the same
        // source is checked again at the end.
        AudioSource music = AudioManager.instance.GetComponent<AudioSource>();
        Do("OptionsMenu.music false");
        Assert.True(music.mute);
        Do("OptionsMenu.sound false");
        Do("OptionsMenu.vibration false");
        Do("OptionsMenu.CerrarPanel");
        Assert.False(Find<MainMenu>().PanelOpciones.activeSelf);

        // Reloading the menu makes the options read their saved values back, so every toggle comes
        // up off.
        Load("MAIN_MENU");
        Do("MainMenu.Options");
        OptionsMenu options = Find<OptionsMenu>();
        Assert.False(options.ToggleMusic.isOn || options.ToggleSound.isOn || options.ToggleVibration.isOn);
        // The source fetched before the reload is the one that unmutes, so the AudioManager
        // outlives the scene load.
        Do("OptionsMenu.music true");
        Assert.False(music.mute);
    }

    [Fact]
    public void SoundAndVibrationOff_SilenceKickAndWhistle_AndAConcededBallDoesNotVibrate()
    {
        Boot();
        Do("MainMenu.Options");
        Do("OptionsMenu.sound false");
        Do("OptionsMenu.vibration false");
        Do("MainMenu.Play");
        // Discards what the scene start logged, so only the kick, the whistle and the conceded
        // ball are checked.
        TakeLog();
        GameManager.instance.PlayKick();
        GameManager.instance.PlayWhistle();
        GameManager.instance.GoalPost(1);
        string log = TakeLog();
        Assert.DoesNotContain("Sound:", log);
        Assert.DoesNotContain("Vibrate", log);
    }

    [Fact]
    public void CambiarIdioma_StepsThroughTheLanguagesAndWraps_SavesIt_AndSwapsFlagAndTexts()
    {
        Boot();
        Do("MainMenu.Options");
        OptionsMenu options = Find<OptionsMenu>();
        // Nothing saved yet: the index starts at -1, so the first step lands on the first language.
        Do("OptionsMenu.CambiarIdioma");
        Assert.Equal("en", PlayerPrefsExtended.GetString("OPTIONS_LANGUAGE"));
        Do("OptionsMenu.CambiarIdioma");
        Assert.Equal("es", PlayerPrefsExtended.GetString("OPTIONS_LANGUAGE"));
        // Each step also swaps the flag sprite and retranslates the menu texts in place.
        Assert.Equal("flags_es", options.currentFlag.sprite.name);
        Assert.Equal("Jugar", Text("Play"));
        Assert.Equal("Idioma", Text("Language"));
        Do("OptionsMenu.CambiarIdioma");
        Assert.Equal("en", PlayerPrefsExtended.GetString("OPTIONS_LANGUAGE"));
        Assert.Equal("flags_en", options.currentFlag.sprite.name);
        Assert.Equal("Play", Text("Play"));
    }

    [Theory]
    [InlineData("es", "en", "Jugar")]
    [InlineData("", "es", "Jugar")]
    [InlineData("", "fr", "Play")]
    public void Translator_RestoresTheSavedLanguage_ElseTheDevices_ElseTheDefault(string saved, string device, string play)
    {
        // Rows: a saved es beats a device en; with nothing saved the device's es is used; a device
        // fr falls back to English. Both are set before Boot because the translator reads them at
        // start.
        PlayerPrefsExtended.SetString("OPTIONS_LANGUAGE", saved);
        // Dispose restores the UI culture, so this change does not leak into later tests.
        CultureInfo.CurrentUICulture = new CultureInfo(device);
        Boot();
        Assert.Equal(play, Text("Play"));
    }

    [Fact]
    public void LocalizedText_ShowsItsKey_AndFollowsLanguageChanges()
    {
        Boot();
        Assert.Equal("Main menu", Text("Title"));
        // Changing the language through LanguageManager updates the Title text without any reload.
        LanguageManager.Instance.ChangeLanguage(LanguageManager.Instance.GetCultureInfo("es"));
        Assert.Equal("Menú principal", Text("Title"));
    }

    [Fact]
    public void GPGManager_StaysSingleAcrossScenes_SignsInAtStart_AndKeepsTheBestScore()
    {
        Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", "ana");
        Load("LOGO");
        GPGManager manager = GPGManager.instance;
        Assert.True(manager.isAutenticated);
        // A second LOGO load keeps the first manager and does not leave a second one behind, so
        // exactly one GPGManager is found.
        Load("LOGO");
        Assert.Same(manager, GPGManager.instance);
        Assert.Single(Object.FindObjectsOfType<GPGManager>());
        // 5 is reported before 3, and the board shows 5, so only the best score is kept.
        manager.ReportScore(5);
        manager.ReportScore(3);
        manager.ShowLeaderBoard();
        Assert.Contains(GPGSIds.Ranking + ": ana 5", TakeLog());
        // Only checked to run without throwing.
        manager.LoadScores();
    }
}
