/*
 * Runs a popup where the player picks a one-way or two-way option, with the bool argument setting
 * night mode, and then hands off to the upgrade page. Awake stores the instance in the static Obj
 * and hides it, and other pages open it through Invoke by method name. Each pick writes shared
 * static flags on Menupage before closing. Closing fades, triggers the exit animation and
 * deactivates the object one second later.
 */
using UnityEngine;

public class Daynightmodeselection : MonoBehaviour
{

    public static Daynightmodeselection Obj;
    public Animator Setanim;
    public GameObject Daymodeoneway;
    public GameObject Daymodetwoway;
    public GameObject Nightmodeoneway;
    public GameObject Nightmodetwoway;

    void Awake()
    {
        Obj = this;
        gameObject.SetActive(false);
    }

    public void Daynightpopup()
    {
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
        Daymodeoneway.SetActive(true);
        Daymodetwoway.SetActive(true);
        Nightmodeoneway.SetActive(true);
        Nightmodetwoway.SetActive(true);
    }

    public void DaynightpopDown()
    {
        Setanim.SetTrigger("Setout");
        Closepopup();
    }

    public void Daymodeselected()
    {

    }

    public void Nightmodeselected()
    {

    }

    public void Onewayclicked(bool status)
    {
        // The same handler serves the day and night buttons, and status true means night.
        Menupage.Nightmode = status;
        Menupage.Checkistwoway = false;
        Showupgradenow();
    }

    public void Twowayclicked(bool status)
    {
        Menupage.Nightmode = status;
        Menupage.Checkistwoway = true;
        Showupgradenow();
    }

    public void Showmodespage()
    {
        DaynightpopDown();
        Modeselectionpage.Obj.Invoke("Modeselectionup", 0.5f);
    }

    public void Showupgradenow()
    {
        Menupage.IsFromDayNightmodepage = true;
        DaynightpopDown();
        Upgradepage.Obj.Invoke("Upgradeup", 0.5f);

    }

    public void Closepopup()
    {
        Menupage.Showfadeobj();
        Invoke("Disablenow", 1);
    }

    void Disablenow()
    {
        gameObject.SetActive(false);
    }
}
