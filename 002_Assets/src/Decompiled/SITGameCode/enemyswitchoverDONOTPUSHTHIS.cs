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
	}

	private void countcommies()
	{
	}

	private void FuckShitUp()
	{
	}
}
