/*
 * Stores itself in static Obj and hides on Awake; Missionselectionup shows it again with the Setin
 * trigger.
 */
using UnityEngine;

public class Missionselectionpage : MonoBehaviour
{

    public static Missionselectionpage Obj;
    public Animator Setanim;

    void Awake()
    {
        Obj = this;
        gameObject.SetActive(false);
    }

    public void Missionselectionup()
    {
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
    }
}
