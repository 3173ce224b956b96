/*
 * Redraws the lives display every frame from Upgrade's life count. It colours the hearts full or
 * dim, shows a countdown or MAX, and toggles the objects for having or lacking lives.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
	public Image[] hearts;

	public Text timer;

	public GameObject[] noLifes;

	public GameObject[] isLifes;

	public GameObject[] showTimers;
	public void Update()
	{
		// Zero-based index of the last full heart; with 3 lives, hearts 0 to 2 turn red and higher
		// ones dim.
		int curLife = Upgrade.GetLifes() - 1;
		for (int i = 0; i < CONST.MAX_LIFE_COUNT; i++)
		{
			hearts[i].color = ((i > curLife) ? new Color32(47, 94, 121, byte.MaxValue) : new Color32(byte.MaxValue, 59, 59, byte.MaxValue));
		}
		if (Upgrade.GetLifes() < CONST.MAX_LIFE_COUNT)
		{
			// One is added before formatting, so 89 seconds shows as 01:30.
			int seconds = 1 + Upgrade.GetNextSeconds();
			timer.text = (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
			for (int i = 0; i < showTimers.Length; i++)
			{
				showTimers[i].SetActive(true);
			}
		}
		else
		{
			timer.text = "MAX";
			for (int i = 0; i < showTimers.Length; i++)
			{
				showTimers[i].SetActive(false);
			}
		}
		for (int i = 0; i < noLifes.Length; i++)
		{
			noLifes[i].SetActive(Upgrade.GetLifes() <= 0);
		}
		for (int i = 0; i < isLifes.Length; i++)
		{
			isLifes[i].SetActive(Upgrade.GetLifes() > 0);
		}
	}
}
