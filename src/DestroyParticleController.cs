/*
 * Plays a particle effect at a set position, restarting it on each request and stopping it two
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DestroyParticleController : MonoBehaviour
{
    ParticleSystem ParticleSys;

    // Use this for initialization
    void Awake()
    {
        ParticleSys = GetComponent<ParticleSystem>();
    }

    void Start()
    {
        ParticleSys.Stop();
    }

    public void SetPosition(Vector3 vctPos)
    {
        transform.position = vctPos;
    }

    public void ShowDestoryCardParticle()
    {
        ParticleSys.Stop();
        ParticleSys.Play();
        // Cancelling the earlier timer first keeps a repeat call from being cut short by the
        // previous one.
        StopCoroutine("AutoStopParticlePlay");
        StartCoroutine("AutoStopParticlePlay");
    }

    IEnumerator AutoStopParticlePlay()
    {
        yield return new WaitForSeconds(2.0f);
        ParticleSys.Stop();

        yield return null;
    }
}
