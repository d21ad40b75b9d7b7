/*
 * Casts rays from this object's transform to place impact effects, and records what the main
 * camera faces each frame. Awake stores the instance in a static field, and fire calls firebullet
 * once per projectilecount.
 */
using UnityEngine;

public class RayCastFire_Assault : MonoBehaviour
{
    public static RayCastFire_Assault myScript;
    public float force = 500f;
    public float damage = 50f;
    public float range = 100f;
    public LayerMask mask;
    public int projectilecount = 1;
    public float inaccuracy = 0.1f;
    RaycastHit hit;
    public RaycastHit Updatehit;
    LayerMask _mlayer = 11;

    [Header("Effect Region")]
    public GameObject impactnormal;
    public GameObject impactBlood;
    public GameObject BloodPart;
    public GameObject BloodPart2;

    [Header("Upgrade Values ")]
    public float mf_Range;
    public int mi_HeadShots;
    public int mi_LungShots;
    public int mi_BrainShots;
    public int mi_HeartShots;

    public float mf_DamgeVal=20;


    void Awake()
    {
        myScript = this;
    }
    void Update()
    {
        Debug.DrawRay(transform.position, transform.forward * 500f, Color.red);
        // Updatehit holds what the main camera's centre ray hit within 1000 units, for other code
        // to read.
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward * 500f, out Updatehit, 1000f))
        {
        }
    }
    void fire()
    {
        // A projectilecount of zero fires nothing; each extra count adds an independently jittered
        // ray.
        for (int amountcount = 0 ; amountcount < projectilecount ; amountcount++)
        {
            firebullet();
        }
      
    }

    void firebullet()
    {
        Vector3 fwd = transform.forward;

        Vector3 up = transform.up;
        Vector3 right = transform.right;

        Vector3 fwd2 = fwd;
        // Ray normalizes this sum, so with inaccuracy 0.1 each axis tilts the shot at most about
        // 5.7 degrees.
        fwd2 += Random.Range(-inaccuracy, inaccuracy) * up + Random.Range(-inaccuracy, inaccuracy) * right;

        Debug.DrawRay(transform.position, fwd2, Color.red);
        Ray ray = new Ray(transform.position, fwd2);

        if (Physics.Raycast(ray, out hit, 500f))
        {
            // Only untagged surfaces get an impact effect.
            if (hit.transform.tag == "Untagged")
            {
                
                GameObject clone = Instantiate(impactnormal, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
                // Parenting makes the effect follow the hit object and be destroyed with it.
                clone.transform.parent = hit.transform;
                clone.transform.name = "BulletShot";
            }
        }
    }
    void BulletFired(Vector3 posToMove)
    {
    }
}
