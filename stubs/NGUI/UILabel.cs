// Stand-in for NGUI's UILabel, the interface kit's text widget: only the text that the scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}
