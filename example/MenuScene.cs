// The scene "01_menu_logic": the main menu's logic with its music and backdrop, the map's picture and the novelty flags on it.
using UnityEngine;

public static class MenuScene
{
    public static void Build()
    {
        GameObject logic = Ui.Go("MenuLogic", null, typeof(InterfaceLogicMainMenu), typeof(AudioSource));
        logic.GetComponent<AudioSource>().clip = new AudioClip();
        logic.GetComponent<InterfaceLogicMainMenu>().back = Ui.Go("Back", null, typeof(MeshRenderer)).transform;

        // the map's picture, four parts that follow the map container
        LocationMap map = Ui.Go("LocationMap", null, typeof(LocationMap)).GetComponent<LocationMap>();
        map._toHide = Ui.Go("Parts", map.transform);
        map.mapMaterials = new Material[4];
        map.mapTransforms = new Transform[4];
        map.decorTransforms = new Transform[0];
        for (int i = 0; i < 4; i++)
        {
            map.mapMaterials[i] = Ui.Mat();
            map.mapTransforms[i] = Ui.Go("map_" + i.ToString("00"), map._toHide.transform, typeof(MeshRenderer)).transform;
            map.mapTransforms[i].GetComponent<MeshRenderer>().sharedMaterial = map.mapMaterials[i];
            map.mapTransforms[i].localPosition = new Vector3(i * 61.44f + 25.6f, 0, 0);
        }

        // a flag for each novelty, on the first level whose briefing shows it
        Flags flags = Ui.Go("Flags", null, typeof(Flags)).GetComponent<Flags>();
        flags.iconMaterial = Ui.Mat();
        GameObject[] novelty = new GameObject[Briefing.TEXTURE_NAMES.Length];
        for (int i = 0; i < novelty.Length; i++) novelty[i] = Ui.Go(Briefing.TEXTURE_NAMES[i], flags.transform);
        GameObject[][] locations = { flags.location1, flags.location2, flags.location3, flags.location4 };
        for (int i = 0; i < AllBriefing.list.GetLength(0) && i < 4; i++)
            for (int j = 0; j < 30; j++)
            {
                Briefing b = AllBriefing.list[i, j];
                if (b != null && b.lectures != null && b.lectures.Length > 0 && b.lectures[0].deskObject >= 0) locations[i][j] = novelty[(int)b.lectures[0].deskObject];
            }
    }
}
