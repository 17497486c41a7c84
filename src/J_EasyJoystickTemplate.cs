/*
 * Empty component with no state; constructor and Main do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class J_EasyJoystickTemplate : MonoBehaviour
{
	public J_EasyJoystickTemplate()
	{
	}

	public virtual void Main()
	{
	}
}
