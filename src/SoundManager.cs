using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Values index into Sounds, so that list must keep this order.
/// </summary>
public enum SoundType
{
    Click,
    GetItem
}

public class SoundManager : MonoBehaviour
{
    public List<AudioClip> Sounds;
    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        // Kept across scene loads; a copy in each scene would add another manager every load.
        DontDestroyOnLoad(gameObject);
        audioSource = this.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void ClickSound()
    {
        // Setting clip then Play cuts off any sound still playing.
        audioSource.clip = Sounds[(int)SoundType.Click];
        audioSource.Play();
    }

    public void GetItemSound()
    {
        audioSource.clip = Sounds[(int)SoundType.GetItem];
        audioSource.Play();
    }

}
