/*
 * Swaps the renderer's main texture through textures on a fixed clock; an empty array leaves it
 * untouched.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TextireAnimate : MonoBehaviour
{
	public Texture[] textures;
	public float changeInterval;

	public TextireAnimate() 
	{
		this.changeInterval = (float)0.33;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Extensions.get_length(this.textures) == 0)
		{
			return;
		}
		// At 1.0 s with 0.33 s steps the index is 3, which wraps to 1 with two textures.
		var frame = (int)(Time.time / changeInterval);
		frame = frame % Extensions.get_length(this.textures);
		this.GetComponent<Renderer>().material.mainTexture = this.textures[frame];
	}

	public virtual void Main()
	{
	}
}
