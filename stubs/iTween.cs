// Stand-in for the iTween tween library: ScaleFrom sets the given scale and eases back to the object's own as frames pass; Stop ends the object's tweens where they stand.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutSine }

	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.to = target.transform.localScale;
		tween.from = new Vector3 ((float)args ["x"], tween.to.y, tween.to.z);
		tween.time = (float)args ["time"];
		target.transform.localScale = tween.from;
	}

	public static void Stop (GameObject target)
	{
		target.components.RemoveAll (c => c is iTween);
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = elapsed < time ? Mathf.Sin (elapsed / time * Mathf.PI / 2) : 1;
		transform.localScale = from + (to - from) * t;
		if (t == 1) {
			gameObject.components.Remove (this);
		}
	}
}
