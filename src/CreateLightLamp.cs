/*
 * Gives a lamp a spawned light that may be missing, dimmed or flickering. Start randomly leaves
 * about one lamp in brokenLampsEvery without a light. For the others it places spawnObject at the
 * fifth child, parents it here, varies its intensity, and for about one in flickeringLampsEvery
 * starts the Flicker coroutine. OnEnable and OnDisable copy this object's active state onto the
 * spawned light.
 */
using UnityEngine;
using System.Collections;

public class CreateLightLamp : MonoBehaviour
{

    public GameObject spawnObject;
    GameObject spawnedLight;
    public int brokenLampsEvery = 10;
    public float intensityVariation = 0.5f;
    public int flickeringLampsEvery = 10;
    public float flickerMaxWait = 3.1f;
    public float flickerMaxIntensity = 0.3f;


    // Use this for initialization
    void Start()
    {
        // Random.Range with ints excludes the maximum, so the default 10 gives 0 to 9 and one lamp
        // in ten stays dark. A value of 1 always gives 0 and leaves every lamp dark.
        if (Random.Range(0, brokenLampsEvery) == 0)
        {
            return;
        }
        Transform target = transform.GetChild(4);
        spawnedLight = Instantiate(spawnObject, target.position, spawnObject.transform.rotation);
        spawnedLight.transform.parent = gameObject.transform;
        Light l = spawnedLight.GetComponent<Light>();
        // Picks an intensity in a band of width intensityVariation centred on the prefab value,
        // for example 1 with 0.5 gives 0.75 to 1.25.
        l.intensity = Random.Range(l.intensity - intensityVariation / 2, l.intensity + intensityVariation / 2);
        if (Random.Range(0, flickeringLampsEvery) == 0)
        {
            StartCoroutine(Flicker());
        }
    }

    IEnumerator Flicker()
    {
        while (gameObject.activeInHierarchy)
        {
            yield return new WaitForSeconds(Random.Range(0, flickerMaxWait));
            Light l = spawnedLight.GetComponent<Light>();
            float intensity = l.intensity;

            // The integer range gives a burst of 1 to 9 switches.
            int range = Random.Range(1, 10);
            for (int i = 0; i < range; i++)
            {
                // The first pass always dims, because the light still has the stored value, and
                // later passes alternate between dim and restored.
                if (l.intensity != intensity)
                {
                    l.intensity = intensity;
                }
                else
                {
                    l.intensity = Random.Range(0, flickerMaxIntensity);
                }
                yield return new WaitForSeconds(Random.Range(0.01f, 0.5f));
            }

            // Restores the stored intensity after a burst with an odd count, which ends on the dim
            // value.
            l.intensity = intensity;
        }
       
    }

    void OnEnable()
    {
        // spawnedLight is null when Start chose a broken lamp, so there is nothing to toggle.
        if (spawnedLight)
            spawnedLight.SetActive(true);
    }

    void OnDisable()
    {
        if (spawnedLight)
            spawnedLight.SetActive(false);
    }
}
