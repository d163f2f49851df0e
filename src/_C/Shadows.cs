/*
 * Declares an empty behaviour: no fields, and Main does nothing.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class Shadows : UnityEngine.MonoBehaviour
{
	public Shadows()
	{
	}

	public virtual void Main(
		)
	{
	}
}
