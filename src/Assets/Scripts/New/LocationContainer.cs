/*
 * Inspector data for one map location: its level buttons plus the lock visuals that
 * LocationsContainer toggles and animates.
 */
using UnityEngine;

[System.Serializable]
public class LocationLock {
	public IF_Text[]	starLabels;
	public GameObject	unlockButton;

	public Transform	baloon;
	public Transform	table;
	public Renderer		dark;
}

public class LocationContainer : IF_Container {
	public LevelButton[]	levelButtons;

	public LocationLock		locationLock;
}
