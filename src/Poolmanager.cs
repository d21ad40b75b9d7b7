using UnityEngine;

public class Poolmanager : MonoBehaviour
{

    public static Poolmanager Obj;
    public GameObject[] Hiteffects;

    void Awake()
    {
        Obj = this;
    }

    public GameObject GetHiteffectobj()
    {
        // An effect that is switched off is free; null when all are in use.
        foreach (GameObject effect in Hiteffects)
        {
            if (!effect.activeSelf)
            {
                effect.SetActive(true);
                return effect;
            }
        }
        return null;
    }
}
