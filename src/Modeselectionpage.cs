/*
 * Hub popup that routes to the day/night selector, the mission selector, a randomized multiplayer
 * match, or back to the menu. Opening it resets Menupage's origin and mode flags. Each route
 * schedules the next page half a second later via Invoke by name, then triggers the exit animation
 * and deactivates this object after one second.
 */
using UnityEngine;

public class Modeselectionpage : MonoBehaviour
{

    public static Modeselectionpage Obj;
    public Animator Setanim;

    void Awake()
    {
        Obj = this;
        gameObject.SetActive(false);
    }

    public void Modeselectionup()
    {
        gameObject.SetActive(true);
        Setanim.SetTrigger("Setin");
        Menupage.IsFromChallengespage = false;
        Menupage.IsFromDayNightmodepage = false;
        Menupage.Missionmode = false;
        Menupage.IsMultiplayer = false;
    }

    public void ModeselectionDown()
    {
        Setanim.SetTrigger("Setout");
        Closepopup();
    }

    public void ShowDayNightmodeselection()
    {
        Daynightmodeselection.Obj.Invoke("Daynightpopup", 0.5f);
        ModeselectionDown();
    }

    public void ShowChallengeselection()
    {
        Missionselectionpage.Obj.Invoke("Missionselectionup", 0.5f);
        ModeselectionDown();
    }

    public void Multiplayerbuttonclick()
    {
        Menupage.Checkistwoway = false;
        Menupage.Nightmode = false;
        // Unity's integer Random.Range excludes its max, so surpriseNum is 1–99 and 59 of those 99
        // values turn on night mode, while twowayNum is 1–9 and 5 of those 9 values turn on
        // two-way.
        int surpriseNum = Random.Range(1, 100);
        int twowayNum = Random.Range(1, 10);
        if (surpriseNum > 40)
        {
            Menupage.Nightmode = true;
        }

        if (twowayNum > 4)
        {
            Menupage.Checkistwoway = true;
        }

        Menupage.IsMultiplayer = true;
        Upgradepage.Obj.Invoke("Upgradeup", 0.5f);
        ModeselectionDown();
    }

    public void ShowMenunow()
    {
        ModeselectionDown();
        Menupage.Obj.Invoke("Menupageup", 0.5f);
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
