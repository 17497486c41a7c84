/*
 * Empty placeholder component; it holds no data and Main is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class J_EasyTouchTemplate : MonoBehaviour
{
	public J_EasyTouchTemplate() 
	{
	}

	public virtual void Main()
	{
	}
}
