/*
 * Shows an already formatted score string in the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlusScore : MonoBehaviour
{
	public Text text;

	public void SetText(string value)
	{
		text.text = value;
	}
}
