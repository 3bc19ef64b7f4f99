/*
 * A MonoBehaviour whose Start, Update and OnDragOver hooks are all empty.
 */
using System;
using UnityEngine;

[Serializable]
public class nguibuttosrc : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnDragOver()
	{
	}
}
