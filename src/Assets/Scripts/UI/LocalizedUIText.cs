/*
 * On Awake, fills the Text on the same object with the localized string for textId; the static
 * SetText reruns this for any instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedUIText : MonoBehaviour
{
	[CallMethodInEditor]
	[EnumAlphabeticalSorted(Type = typeof(TEXT_ID), ShowDelimitter = false)]
	public TEXT_ID textId = TEXT_ID.NO;
	public void Awake()
	{
		SetText(this);
	}

	public static void SetText(LocalizedUIText localizedUIText)
	{
		Text uiText = localizedUIText.GetComponent<Text>();
		// With TEXT_ID.NO the authored text stays unchanged.
		if (uiText != null && localizedUIText.textId != TEXT_ID.NO)
		{
			uiText.text = LocalizedTexts.GetValue(localizedUIText.textId);
		}
	}
}
