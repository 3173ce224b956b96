using UnityEngine;

// The fog over the field: shown on levels whose fog level is above zero
public class FogAnim : MonoBehaviour
{
	public void Show( int level )
	{
		gameObject.SetActive( level > 0 );
	}
}
