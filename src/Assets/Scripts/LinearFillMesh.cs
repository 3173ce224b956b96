using UnityEngine;

// A mesh filled from 0 to 1 along its width (the stars of the win screen)
public class LinearFillMesh : MonoBehaviour
{
	public float fill = 1f;

	private Vector3 _scale = Vector3.zero;

	public void LateUpdate()
	{
		if( _scale == Vector3.zero )
			_scale = transform.localScale;
		transform.localScale = new Vector3( _scale.x * Mathf.Clamp01( fill ), _scale.y, _scale.z );
	}
}
