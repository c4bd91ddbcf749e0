using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class emailsystem : MonoBehaviour
{
	public List<newspaper> news;

	public Dropdown dd;

	private void Start()
	{
		// Options follow the order of news, so dd.value indexes news.
		dd.options.Clear();
		foreach (newspaper n in news)
		{
			dd.options.Add(new Dropdown.OptionData(n.title));
		}
	}

	//only the email picked in the dropdown is shown
	private void Update()
	{
		for (int i = 0; i < news.Count; i++)
		{
			news[i].gameObject.SetActive(i == dd.value);
		}
	}
}
