/*
 * Editor tool that also runs in edit mode. Ticking begin gives every child Animator found at Start
 * the controller avatar and records their transforms, and begin then resets itself so the work
 * runs once per tick.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class editorfixmemorial : MonoBehaviour
{
	public bool begin;

	public List<Transform> transforms;

	public Animator[] objects;

	public Avatar controller;

	private void Start()
	{
		// The list is gathered once, so animators added later are not covered.
		objects = GetComponentsInChildren<Animator>();
	}

	private void Update()
	{
		if (begin)
		{
			begin = false;
			foreach (Animator animator in objects)
			{
				animator.avatar = controller;
				transforms.Add(animator.transform);
			}
		}
	}
}
