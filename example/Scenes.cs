// The start: the builder of each scene that the game loads (the editor's part), kept to what the code reads.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        // TODO: Host.scenes["00_boot"], "01_menu_logic", "02_back_N" (N = 1..4), "02_game", "04_intro", "05_final", "interface"
    }
}
