// Stand-in for NGUI's UISprite, the interface kit's image widget: only the alpha and fill that the
// scripts set.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public float alpha = 1.0f;
	public float fillAmount = 1.0f;
}
