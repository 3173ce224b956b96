using UnityEngine;
using UnityEngine.UI;

public class LevelButtonNew : MonoBehaviour
{
	public int index;

	public RectTransform inTangent;

	public RectTransform outTangent;

	public ButtonOnlyLeft back;

	public Image[] stars;

	public Text number;

	public void SetStarCount(int starCount)
	{
		if (starCount >= 0)
		{
			back.interactable = true;
			number.gameObject.SetActive(value: true);
			for (int i = 0; i < 3; i++)
			{
				stars[i].transform.parent.gameObject.SetActive(value: true);
				stars[i].gameObject.SetActive(i <= starCount - 1);
				stars[i].transform.parent.gameObject.SetActive(value: true);
			}
		}
		else
		{
			back.interactable = false;
			number.gameObject.SetActive(value: false);
			for (int j = 0; j < 3; j++)
			{
				stars[j].transform.parent.gameObject.SetActive(value: false);
			}
		}
	}
}
