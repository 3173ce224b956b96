/*
 * Holds scene references for one friend's avatar: position, picture and arrow.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendAvatar : MonoBehaviour
{
	public RectTransform rectTransform;

	public RawImage image;

	public GameObject arrow;
}
