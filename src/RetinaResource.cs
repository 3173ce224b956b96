/*
 * Loads screen-dependent textures into shared materials. Init fills each material that still has
 * no texture from Resources, then sets up the two font materials. Clear empties them all so that a
 * later Init loads them again.
 */
using UnityEngine;

[System.Serializable]
public class RetinaResourceItem
{
	public Material mat;
	public string[] textureNames;
}

public class RetinaResource : MonoBehaviour 
{
	public RetinaResourceItem[] list;
	public Material[] fontMaterials;
	public string[] fontTextureNames;
	
	public void Init()
	{
		Debug.Log("RetinaResource:Init");
		
		// The larger screen side picks the variant: 1136x640 gives 1136, which is high (index 1),
		// while 1024x768 is low (index 0).
		bool isHigh = Mathf.Max(Screen.width, Screen.height) > 1024;
		
		foreach(RetinaResourceItem item in list)
		{
			if(item.mat.mainTexture == null)
			{
				item.mat.mainTexture = (Texture)Resources.Load(item.textureNames[(isHigh ? 1 : 0)]);
			}
		}
		
		if(fontMaterials[1].mainTexture == null)fontMaterials[1].mainTexture = (Texture)Resources.Load(fontTextureNames[(isHigh ? 1 : 0)]);
		if(fontMaterials[0].mainTexture == null)
		{ 
			if(InterfaceAPvDZ.isAsia)
			{
				fontMaterials[0].mainTexture = (Texture)Resources.Load(fontTextureNames[2]);
			}
			else
			{
				// This shares font material 1's texture, so font material 1 must be filled first,
				// as the line above does.
				fontMaterials[0].mainTexture =  fontMaterials[1].mainTexture;
			}
		}

		list[7].mat.mainTextureScale = new Vector2(1, 0.75f);
	}
	
	public void Clear()
	{
		Debug.Log("RetinaResource:Clear");
		
		foreach(RetinaResourceItem item in list)
		{
			item.mat.mainTexture = null;
		}
				
		fontMaterials[0].mainTexture = fontMaterials[1].mainTexture = null;
	}
}
