// Stand-in for the NGUI widgets the scripts use; nothing is drawn. Tweens run on unscaled time, as NGUI's do.
using System;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UISlicedSprite : UISprite
{
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class TweenPosition : MonoBehaviour
{
	Vector3 from, to;
	float start, duration;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.start = Time.realtimeSinceStartup;
		return tween;
	}

	void Update()
	{
		transform.localPosition = Vector3.Lerp(from, to, Math.Min(1, (Time.realtimeSinceStartup - start) / duration));
	}
}
