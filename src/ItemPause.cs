using UnityEngine;

/// <summary>
/// Disables the collider in Awake and enables it after 0.5 s (time grows at twice the rate, then
/// passes 1), so a fresh item cannot be clicked at once.
/// </summary>
public class ItemPause : MonoBehaviour
{
    private float time;
    private bool pause;

    private void Awake()
    {
        GetComponent<BoxCollider2D>().enabled = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        time = 0;
        pause = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (pause)
        {
            time += Time.deltaTime * 2;
            if (time > 1)
            {
                pause = false;
                GetComponent<BoxCollider2D>().enabled = true;
            }
        }

    }
}
