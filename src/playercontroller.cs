/*
 * Only stores the player's script in static Obj on Awake.
 */
using UnityEngine;

public class playercontroller : MonoBehaviour
{

    public static playercontroller Obj;

    void Awake()
    {
        Obj = this;
    }
}
