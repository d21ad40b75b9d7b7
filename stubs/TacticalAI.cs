// Stand-in for the TacticalAI package, which can't be had here: only the members the game calls.
using System.Collections;
using UnityEngine;

namespace TacticalAI;

public class HitBox : MonoBehaviour
{
    public AIAgent myScript;

    public IEnumerator AddForceVector(Vector3 force)
    {
        GetComponent<Rigidbody>().velocity += force;
        yield break;
    }
}

public class AIAgent : MonoBehaviour
{
    public bool Alerted, Dead;

    public void Alertplayernow() => Alerted = true;

    public void DeathCheck() => Dead = true;
}
