using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class emailsystem : MonoBehaviour
{
	public List<newspaper> news;

	public Dropdown dd;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
