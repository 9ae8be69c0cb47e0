// Stand-in for the NGUI user-interface kit: the widgets, the button, the slider, UICamera's events and the
// two tweens that the game's scripts call.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public float alpha { get => color.a; set => color.a = value; }
}

public class UILabel : UIWidget { public string text = ""; }
public class UISprite : UIWidget { }
public class UIButton : MonoBehaviour { public bool isEnabled = true; }
public class UISlider : MonoBehaviour { public float value; }

public static class UICamera {
	public enum ClickNotification { None, Always, BasedOnDelta }
	public class MouseOrTouch { public ClickNotification clickNotification = ClickNotification.Always; }
	public static MouseOrTouch currentTouch = new MouseOrTouch();
	// A disabled button, like an inactive object, gets no events.
	public static void Notify(GameObject go, string funcName, object obj) {
		if (go != null && go.activeInHierarchy && go.GetComponent<UIButton>()?.isEnabled != false) go.Send(funcName, obj);
	}
}

// Moves a value from where it is to the target over the duration, on unscaled time.
public abstract class UITweener : MonoBehaviour {
	public float duration;
	float elapsed;
	protected abstract void Sample(float factor);
	protected void Play(float duration) { this.duration = duration; elapsed = 0; enabled = true; if (duration <= 0) Update(); }
	public void Update() {
		elapsed += RealTime.deltaTime;
		Sample(duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1);
		if (elapsed >= duration) enabled = false;
	}
}

public class TweenAlpha : UITweener {
	public float from, to;
	protected override void Sample(float f) => GetComponent<UIWidget>().alpha = from * (1 - f) + to * f;
	public static TweenAlpha Begin(GameObject go, float duration, float alpha) {
		TweenAlpha tw = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tw.from = go.GetComponent<UIWidget>().alpha;
		tw.to = alpha;
		tw.Play(duration);
		return tw;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void Sample(float f) => transform.localPosition = from * (1 - f) + to * f;
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
		TweenPosition tw = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tw.from = go.transform.localPosition;
		tw.to = pos;
		tw.Play(duration);
		return tw;
	}
}

public static class NGUITools {
	public static Camera FindCameraForLayer(int layer) => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>())
		.FirstOrDefault(c => c != null && (c.cullingMask & (1 << layer)) != 0);
}

public static class RealTime { public static float deltaTime => Time.unscaledDeltaTime; }
