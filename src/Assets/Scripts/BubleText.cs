using UnityEngine;

// A speech bubble with a text above a plant or a boss; it hides after its time or when told
public class BubleText : MonoBehaviour
{
	public string text;
	public bool right;

	/// <summary>
	/// The default lifetime is 3 seconds.
	/// </summary>
	public static BubleText Create( Vector3 position, string text, bool right )
	{
		return Create( position, text, right, 3f );
	}

	public static BubleText Create( Vector3 position, string text, bool right, float time )
	{
		GameObject go = new GameObject( "BubleText" );
		go.transform.position = position;
		BubleText buble = go.AddComponent<BubleText>();
		buble.text = text;
		buble.right = right;
		// The bubble always removes itself after time seconds; Hide only removes it earlier.
		Destroy( go, time );
		return buble;
	}

	public void Hide()
	{
		Destroy( gameObject );
	}
}
