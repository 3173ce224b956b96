// The builder of each scene that the game loads (the editor's part), kept to what the code reads.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Host.scenes["00_boot"] = BootScene.Build;
        Host.scenes["01_menu_logic"] = MenuScene.Build;
        LevelScenes.Register();
        InterfaceScene.Register();
    }
}
