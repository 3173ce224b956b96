/*
 * Holds the UI references for one row of a friends score list.
 */
using UnityEngine;
using UnityEngine.UI;

public class FBMenuSlot : MonoBehaviour
{
    public Text position;
    public RawImage avatar;
    public Text playerName;
    public Text score;
    public GameObject inviteButton;
}
