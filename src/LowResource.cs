/*
 * Holds inspector data only: textures with size limits, prefab references and boolean flag arrays,
 * with no behavior.
 */
using UnityEngine;

[System.Serializable]
public class TextureItem
{
	public Texture texture;
	public int maxTextureSize;
}

[System.Serializable]
public class LowResource : MonoBehaviour 
{
	public TextureItem[] list;
	public Prefabs prefabs;
	public BasePlant[] plantPrefabs;
	public BaseEnemy[] enemyPrefabs;
	public bool[] plantPrefabsCheck;
	public bool[] enemyPrefabsCheck;
	
}
