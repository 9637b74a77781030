/*
 * Turns scene fog off once on start; Update does nothing.
 */
using UnityEngine;

public class CamDetail : MonoBehaviour
{
	void	Start() { RenderSettings.fog = false; }
	void	Update() {}
}
