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
		float num = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset("_Interlace", new Vector2(0, num));
		float num2 = Mathf.Sin(Time.time) * 0.2f;
		renderer.material.SetTextureScale("_Interlace", new Vector2(2.0f, num2 + 1.6f));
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
