using UnityEngine;

/// <summary>
/// Fires a rocket on the step canShoot turns false; isanimactivated holds the previous step's
/// state, so staying false does not fire again.
/// </summary>
public class projectileweapon : MonoBehaviour
{
    public Rigidbody projectile;
    public Transform muzzle;
    public Shoot shootscript;
    public Inventory3D invpanel;
    public bool isanimactivated;


    //a rocket leaves with each pull of the gun's trigger
    void FixedUpdate()
    {
        if (!shootscript.canShoot && !isanimactivated) fire();
        isanimactivated = !shootscript.canShoot;
    }
    void fire()
    {
        if(invpanel.HasItem("RocketShells"))
        {
            Rigidbody rocketClone = Instantiate(projectile, muzzle.position, muzzle.rotation); //make sure to set your tubes muzzle object. Use the forward facing empty muzzle.
            rocketClone.velocity = muzzle.TransformDirection(Vector3.forward * 30);
            // One RocketShells item is spent per rocket; with none held nothing spawns.
            invpanel.DelItem("RocketShells");
            Destroy(rocketClone.gameObject, 6); //disappear after 6 seconds
        }
    }
}
