using UnityEngine;

// Holder of a plant's or an enemy's AudioSource (reached through .audio)
public class ZeroZed : MonoBehaviour
{
}
