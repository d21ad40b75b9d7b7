/*
 * Stores itself in static Obj; ShowLevelComplete switches the level-complete panel on.
 */
using UnityEngine;

public class UIcontrol : MonoBehaviour
{

    public static UIcontrol Obj;
    public GameObject Levelcompletepanel;

    void Awake()
    {
        Obj = this;
    }

    public void ShowLevelComplete()
    {
        Levelcompletepanel.SetActive(true);
    }
}
