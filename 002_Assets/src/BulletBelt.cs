/*
 * Shows an ammo belt that follows the attached gun's magazine. One bullet object is spawned on
 * each link, bullets past the current count are hidden, and each drop in the count pushes the
 * first link forward before it slides back over 0.1 seconds.
 */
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
        if (!started) onStart();
    }
    public void onStart()
    {
        started = true;
        boolets = new List<GameObject>();
        // Each bullet is parented to its link, so it moves with the link.
        foreach (Transform link in links) boolets.Add(Instantiate(singleBoolet, link));
        // The first link's rest position, used as the base for its offset.
        startpos = links.Length > 0 ? links[0].localPosition : Vector3.zero;
        setBeltCount();
    }

    void Update()
    {
        beltUpdate();
    }

    //the belt follows the rounds left in the gun, a link slides in for each shot
    public void beltUpdate()
    {
        if (attachedGun.magCount != ammocount)
        {
            // Only a decrease animates. Any change, including a reload, re-syncs which bullets are
            // visible.
            if (attachedGun.magCount < ammocount) feedBelt();
            setBeltCount();
        }
        timer = Mathf.Max(0, timer - Time.deltaTime);
        // The timer is also the offset: right after a shot the link sits 0.1 units forward, then
        // eases back to 0.
        if (links.Length > 0) links[0].localPosition = startpos + Vector3.forward * timer;
    }
    public void feedBelt()
    {
        timer = 0.1f;
    }

    void setBoolits(int currentAmmoCount)
    {
        // The first currentAmmoCount bullets are shown. A count above the number of links shows
        // them all.
        for (int i = 0; i < boolets.Count; i++) boolets[i].SetActive(i < currentAmmoCount);
    }

    public void setBeltCount()
    {
        setBeltCount(attachedGun.magCount);
    }
    void setBeltCount(int currentAmmoCount)
    {
        ammocount = currentAmmoCount;
        setBoolits(currentAmmoCount);
    }
    public void OnOff(bool on)
    {
        // Hiding does not change the cached count, so switching back on restores the same bullets.
        setBoolits(on ? ammocount : 0);
    }

}
