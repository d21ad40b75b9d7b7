/*
 * Hides itself on Awake and reappears with Setin through Upgradeup; static Gunindexvalue holds a
 * gun index.
 */
using UnityEngine;

public class Upgradepage : MonoBehaviour
{

    public static Upgradepage Obj;
    public static int Gunindexvalue;
    public Animator Setanim;

    void Awake()
    {
        Obj = this;
        gameObject.SetActive(false);
    }

    public void Upgradeup()
    {
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
    }
}
