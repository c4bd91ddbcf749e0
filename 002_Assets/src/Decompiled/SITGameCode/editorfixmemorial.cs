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
	}

	private void Update()
	{
	}
}
