/*
 * Once at Start, moves this object to a bottom screen corner of the main camera's view, eight
 * units in front of it.
 */
using System;
using UnityEngine;

[Serializable]
public class bord : MonoBehaviour
{
	public int type;
	private Camera cam;
	
	public bord()
	{
	}

	public virtual void Start()
	{
		this.cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		// type 1 picks bottom-left, 2 bottom-right; other values leave it in place.
		if (this.type == 1)
		{
			this.transform.position = this.cam.ScreenToWorldPoint(new Vector3((float)0, (float)0, (float)8));
		}
		else if (this.type == 2)
		{
			this.transform.position = this.cam.ScreenToWorldPoint(new Vector3((float)Screen.width, (float)0, (float)8));
		}
	}

	public virtual void Main()
	{
	}
}
