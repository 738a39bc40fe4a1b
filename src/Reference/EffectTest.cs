/*
 * Test behaviour: pressing A plays the assigned particle system and D stops it.
 */
using UnityEngine;

public class EffectTest : MonoBehaviour
{
    public ParticleSystem partic;

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            partic.Play();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            partic.Stop();
        }
    }
}
