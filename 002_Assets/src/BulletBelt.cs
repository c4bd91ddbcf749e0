using System.Collections.Generic;
using UnityEngine;

public class BulletBelt : MonoBehaviour
{
    public GameObject singleBoolet;
    public Transform[] links;
    private List<GameObject> boolets;
    public Shoot attachedGun;
    Vector3 startpos;
    float timer;
    int ammocount;
    private bool started;
    public ItemInfo info;

    void Start()
    {

    }
    public void onStart()
    {
    }

    public void beltUpdate()
    {

    }
    public void feedBelt()
    {
    }

    void setBoolits(int currentAmmoCount)
    {

    }

    public void setBeltCount()
    {
    }
    void setBeltCount(int currentAmmoCount)
    {

    }
    public void OnOff(bool on)
    {

    }

}
