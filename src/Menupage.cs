/*
 * Keeps the menu page in static Obj and static bool mode flags that other pages set; Showfadeobj
 * switches the fade panel on, and Menupageup shows the page with its Setin trigger.
 */
using UnityEngine;

public class Menupage : MonoBehaviour
{

    public static Menupage Obj;
    public static bool Nightmode, Checkistwoway, IsFromDayNightmodepage, IsFromChallengespage, Missionmode, IsMultiplayer;
    public Animator Setanim;
    public GameObject Fadeobj;

    void Awake()
    {
        // The menu is the first screen, so it stays shown.
        Obj = this;
    }

    public static void Showfadeobj()
    {
        Obj.Fadeobj.SetActive(true);
    }

    public void Menupageup()
    {
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
    }
}
