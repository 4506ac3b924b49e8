/*
 * TweenStore eases its object's width from 0.4 to its own scale in 0.5 s.
 */
using UnityEngine;

public class StorePanelTween : MonoBehaviour
{
	void TweenStore ()
	{
		iTween.ScaleFrom (gameObject, iTween.Hash (
			"x", 0.4f,
			"time", 0.5f,
			"easetype", iTween.EaseType.easeOutSine));
	}
}
