using UnityEngine;

/// <summary>
/// Fades the screen between clear and opaque. There is no overlay drawn here: the alpha is kept
/// for whatever draws it.
/// </summary>
public class Fading : MonoBehaviour {

	public float fadeSpeed = 0.8f;
	// Starts opaque and fading towards clear, so a scene opens with a fade in.
	public float alpha = 1.0f;
	private int fadeDir = -1;

	void Update () {
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
	}

	/// <summary>
	/// 1 fades towards opaque and -1 towards clear. Returns the seconds a whole fade takes.
	/// </summary>
	public float BeginFade (int direction) {
		fadeDir = direction;
		return 1f / fadeSpeed;
	}
}
