using UnityEngine;

// A mesh filled from 0 to 1 around its centre (the reload circle of a plant)
public class CircleFillMesh : MonoBehaviour
{
	public float fill = 1f;
}
