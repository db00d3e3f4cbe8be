using System.Collections;
using UnityEngine;

/// <summary>
/// The weather flags that Settings sets for the environment: a storm brings rain, its sound and
/// lightning; wind drifts and turns the plane in the air (PlaneMovement reads wind and windRot).
/// </summary>
[System.Serializable]
public class StormEffect : MonoBehaviour
{
    public Settings settings;
    public GameObject rain;

    public bool stormy = false;
    public bool foggy = false;
    public bool windy = false;

    public Vector3 wind;
    public Vector3 windRot;
    public bool doWindRot = false;
    public float windDistanceLerp = 100;

    public virtual void Setup()
    {
        if (stormy)
        {
            rain.SetActive(true);
            ((RainEffect)rain.GetComponent(typeof(RainEffect))).planeMovement = settings.planeMovement;
            if (settings.soundOn)
            {
                settings.stormAudioSource.clip = settings.stormAudioClip;
                settings.stormAudioSource.loop = true;
                settings.stormAudioSource.Play();
            }
            StartCoroutine(Lightning());
        }
        if (windy)
        {
            // A horizontal wind of 150 from a random direction; PlaneMovement applies a tenth of
            // it, so the plane drifts 15 units a second, and turns up to one degree a second.
            wind = Quaternion.Euler(0, Random.Range(0f, 360f), 0) * new Vector3(0, 0, 150);
            windRot = new Vector3(0, Random.Range(-10f, 10f), 0);
            doWindRot = true;
        }
    }

    /// <summary>
    /// Every three to eight seconds the sky flashes for a fraction of a second, with a close thunder
    /// clip or a quieter distant one.
    /// </summary>
    public virtual IEnumerator Lightning()
    {
        while (stormy)
        {
            yield return new WaitForSeconds(Random.Range(3f, 8f));
            settings.SwitchSkybox(settings.lightningSkybox);
            if (settings.soundOn)
            {
                if (Random.Range(0, 2) == 0)
                {
                    settings.stormAudioSource.PlayOneShot(settings.closeThunderAudioClips[Random.Range(0, settings.closeThunderAudioClips.Length)]);
                }
                else
                {
                    int i = Random.Range(0, settings.distantThunderAudioClips.Length);
                    settings.stormAudioSource.PlayOneShot(settings.distantThunderAudioClips[i], settings.distantThunderVolumeMultiplier[i]);
                }
            }
            yield return new WaitForSeconds(Random.Range(0.1f, 0.3f));
            settings.SwitchSkybox(settings.stormySkybox);
        }
    }

    public virtual void Main() {}
}
