/*
 * While FadeIn (true) holds, each Update cuts the cover's alpha by 2 × deltaTime, so alpha 1
 * clears in half a second; then the cover is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneFader : MonoBehaviour
{
	public static SceneFader instance;
	public Image cover;
	bool fading;

	void Awake ()
	{
		instance = this;
	}

	public void FadeIn (bool fade)
	{
		fading = fade;
	}

	// Clears the full-screen cover over the frames that follow.
	void Update ()
	{
		if (fading) {
			Color color = cover.color;
			color.a -= 2 * Time.deltaTime;
			cover.color = color;
			if (color.a <= 0) {
				fading = false;
				cover.gameObject.SetActive (false);
			}
		}
	}
}
