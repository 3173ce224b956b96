/*
 * Shows one level button's state. A non-negative star count enables it and shows that many stars,
 * and a negative count disables it and hides the number and stars.
 */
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
			number.gameObject.SetActive(true);
			for (int i = 0; i < 3; i++)
			{
				stars[i].transform.parent.gameObject.SetActive(true);
				// With starCount 2, stars 0 and 1 show; stars needs at least three entries.
				stars[i].gameObject.SetActive(i <= starCount - 1);
				stars[i].transform.parent.gameObject.SetActive(true);
			}
		}
		else
		{
			back.interactable = false;
			number.gameObject.SetActive(false);
			for (int i = 0; i < 3; i++)
			{
				stars[i].transform.parent.gameObject.SetActive(false);
			}
		}
	}
}
