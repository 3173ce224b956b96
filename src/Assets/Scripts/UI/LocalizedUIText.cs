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
		Text component = localizedUIText.GetComponent<Text>();
		if (component != null && localizedUIText.textId != TEXT_ID.NO)
		{
			component.text = LocalizedTexts.GetValue(localizedUIText.textId);
		}
	}
}
