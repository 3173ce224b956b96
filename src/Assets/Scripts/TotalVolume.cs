/*
 * Holds a public float value on an object that must carry an AudioSource.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class TotalVolume : MonoBehaviour
{
										public float value;

										public void Start ()
										{
										
										}

}
