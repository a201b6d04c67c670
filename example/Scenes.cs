using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes, built in code as their inspector sets them. Fields that the scripts never read
/// stay unset.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene(0, Menu);
        Engine.AddScene(1, Game);
    }

    public static void Menu()
    {
        HUDManager hud = new GameObject("HUDManager").AddComponent<HUDManager>();
        hud.face = new GameObject("face");
        hud.level = new GameObject("level");
        hud.faces = new bool[4];
        hud.smiles = new bool[4];
        hud.typeofball = 0;
        hud.fileName = "save";
    }

    /// <summary>
    /// The Manager reads the same save file as the menu. The 22 obstacle groups start inactive, and
    /// the Spawner stands to the right of the screen.
    /// </summary>
    public static void Game()
    {
        Manager manager = new GameObject("Manager").AddComponent<Manager>();
        manager.fileName = "save";

        manager.player = new GameObject("player");
        manager.player.AddComponent<AudioSource>();
        manager.ballsc = manager.player.AddComponent<ballscript>();
        manager.ballsc.coin = new AudioClip { name = "coin" };

        manager.challen = new GameObject[22];
        for (int i = 0; i < manager.challen.Length; i++)
        {
            GameObject group = new GameObject("group" + i) { tag = "moveo" };
            group.AddComponent<blockgroup>();
            group.SetActive(false);
            manager.challen[i] = group;
        }
        manager.Spawner = new GameObject("Spawner").transform;
        manager.Spawner.position = new Vector3(10f, 0f, 0f);

        manager.music = new GameObject("music").AddComponent<AudioSource>();
        manager.music.clip = new AudioClip { name = "theme" };
        manager.music.Play();
        manager.sadmusic = new AudioClip { name = "sad" };

        manager.gameover = new GameObject("gameover");
        manager.gameover.AddComponent<Animator>().enabled = false;
        manager.ressure = new GameObject("ressure");
        manager.text = new GameObject("text").AddComponent<Text>();
        manager.textmoney = new GameObject("textmoney").AddComponent<Text>();
        manager.ballmage = new GameObject("ballmage").AddComponent<Image>();
        manager.achieves = new bool[8];
        manager.leaderboard1 = "leaderboard1";
        manager.leaderboard2 = "leaderboard2";
    }
}
