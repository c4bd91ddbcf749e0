/*
 * Edit-mode tool that acts when enabled. With start set, it picks a random clothing material and
 * one random head to keep active, counting each run in countthing. With clear set, it counts the
 * NPCs in getall that share factiontosearchfor's FactionNo into thingcounter.
 */
using UnityEngine;

[ExecuteInEditMode]
public class enemyswitchoverDONOTPUSHTHIS : MonoBehaviour
{
	public bool hoodoff;

	public Material[] randomterials;

	public MeshRenderer clothes;

	public Material hands;

	public Material hood;

	public Material clothe;

	public GameObject[] heads;

	public GameObject thingtoadd;

	public GameObject thing;

	public GameObject backpack;

	public GameObject torsothings;

	public GameObject polepack;

	public EnemyController[] getall;

	public GameObject[] randommasks;

	public bool polish;

	public bool communist;

	public int thingcounter;

	public int countthing;

	public EnemyController factiontosearchfor;

	public bool start;

	public bool clear;

	private int materialrandom;

	private void OnEnable()
	{
		if (start)
			FuckShitUp();
		if (clear)
			countcommies();
	}

	private void countcommies()
	{
		thingcounter = 0;
		foreach (EnemyController e in getall)
			if (e.FactionNo == factiontosearchfor.FactionNo)
				thingcounter++;
	}

	private void FuckShitUp()
	{
		// The integer form of Random.Range excludes its upper bound, so the index runs from 0 to
		// Length - 1.
		materialrandom = Random.Range(0, randomterials.Length);
		clothes.sharedMaterial = randomterials[materialrandom];
		int head = Random.Range(0, heads.Length);
		// Every head except the chosen one is switched off, so exactly one stays active.
		for (int i = 0; i < heads.Length; i++)
			heads[i].SetActive(i == head);
		countthing++;
	}
}
