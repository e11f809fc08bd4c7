// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UIButton) and tweens (UITweener and TweenAlpha, TweenScale, TweenTransform, TweenVolume).
using UnityEngine;
using AnimationOrTween;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
	public int width;
	public int height;

	public void SetDimensions (int w, int h)
	{
		width = w;
		height = h;
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
	float fill = 1f;

	public float fillAmount
	{
		get { return fill; }
		set { fill = Mathf.Clamp01(value); }
	}
}

public class UIButton : MonoBehaviour
{
	/// <summary>
	/// A plain flag in this stub; NGUI's UIButton.isEnabled is a property that also switches the
	/// button's collider on or off, so a disabled button stops taking clicks.
	/// </summary>
	public bool isEnabled = true;
}

// Enabled means playing: the factor runs 0..1 (or back) over duration after delay, then the tween
// disables itself and sends callWhenFinished to eventReceiver.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay = 0f;
	public bool ignoreTimeScale = true;
	public GameObject eventReceiver;
	public string callWhenFinished;

	protected float factor;
	protected Direction direction = Direction.Forward;
	float wait;

	void OnEnable ()
	{
		Begin();
	}

	public void Play ()
	{
		Play(true);
	}

	public void PlayReverse ()
	{
		Play(false);
	}

	public void Play (bool forward)
	{
		direction = forward ? Direction.Forward : Direction.Reverse;
		enabled = true;
		Begin();
	}

	public void ResetToBeginning ()
	{
		factor = direction == Direction.Reverse ? 1f : 0f;
		OnUpdate(factor);
	}

	void Begin ()
	{
		wait = delay;
		OnBegin();
	}

	protected virtual void OnBegin ()
	{
	}

	protected abstract void OnUpdate (float factor);

	void Update ()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (wait > 0f)
		{
			wait -= dt;
			if (wait > 0f)
				return;
			dt = -wait;
		}
		float step = duration > 0f ? dt / duration : 1f;
		factor = Mathf.Clamp01(factor + (direction == Direction.Reverse ? -step : step));
		OnUpdate(factor);
		if (direction == Direction.Reverse ? factor <= 0f : factor >= 1f)
		{
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate (float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
			w.alpha = Mathf.Lerp(from, to, f);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate (float f)
	{
		transform.localScale = Vector3.Lerp(from, to, f);
	}
}

public class TweenVolume : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate (float f)
	{
		AudioSource source = GetComponent<AudioSource>();
		if (source != null)
			source.volume = Mathf.Lerp(from, to, f);
	}
}

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;
	Vector3 startPos;
	Quaternion startRot = Quaternion.identity;

	// `from` may be the tweened transform itself, so its pose is taken when the tween starts.
	protected override void OnBegin ()
	{
		if (from != null)
		{
			startPos = from.position;
			startRot = from.rotation;
		}
	}

	protected override void OnUpdate (float f)
	{
		if (from == null || to == null)
			return;
		bool self = from == transform;
		transform.position = Vector3.Lerp(self ? startPos : from.position, to.position, f);
		transform.rotation = Quaternion.Slerp(self ? startRot : from.rotation, to.rotation, f);
	}
}
