/*
 * Animates a flickering light: each frame scrolls and stretches the material's _Interlace texture,
 * and on some frames it sets the light intensity and scales the tint cached in Start by one random
 * factor.
 */
using System;
using UnityEngine;

[Serializable]
public class Flickeringlight : MonoBehaviour
{
	public float scrollSpeed;

	public float flickerIntensity;

	private Color initialColor;

	private float flicker;

	public Flickeringlight()
	{
		scrollSpeed = 0.1f;
		flickerIntensity = 0.2f;
	}

	public virtual void Start()
	{
		initialColor = renderer.material.GetColor("_TintColor");
	}

	public virtual void Update()
	{
		float offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset("_Interlace", new Vector2(0, offset));
		float stretch = Mathf.Sin(Time.time) * 0.2f;
		renderer.material.SetTextureScale("_Interlace", new Vector2(2.0f, stretch + 1.6f));
		// About 30% of frames pass this check; with the default 0.2, flicker falls between 0.2 and
		// 1.2.
		if (!(UnityEngine.Random.value < 0.7f))
		{
			flicker = UnityEngine.Random.value + flickerIntensity;
			light.intensity = flicker;
			renderer.material.SetColor("_TintColor", new Color(initialColor.r * flicker, initialColor.g * flicker, initialColor.b * flicker));
		}
	}

	public virtual void Main()
	{
	}
}
