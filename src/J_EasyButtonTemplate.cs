/*
 * Empty component: no fields, and its Main method does nothing.
 */
using System;
using UnityEngine;


[Serializable]
public class J_EasyButtonTemplate : MonoBehaviour
{
	public J_EasyButtonTemplate() 
	{
	}

	public virtual void Main()
	{
	}
}
