/*
 * Swaps the material on a list of sprites when this object is clicked, and swaps it back on the
 * next click. Update asks MouseClick for the object under the cursor on each left-button press,
 * and the offlight flag picks whether OffLight or Onlight runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class LightButton : MonoBehaviour
{
    public List<GameObject> gos;
    public Material lights;
    private Material temp;
    private GameObject go;
    private bool offlight;


    // Start is called before the first frame update
    void Start()
    {
        // Only the first sprite's material is saved, so Onlight gives every entry in gos this one
        // material, whatever each had before. An empty gos throws here.
        temp = gos[0].GetComponent<SpriteRenderer>().material;
        offlight = false;
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            go = MouseClick.GetMouseObject();
            //如果点到物体，并且是自己时：
            if (go && go == gameObject)
            {
                if (offlight)
                {
                    Onlight();
                }
                else OffLight();
            }
        }

    }

    public void OffLight()
    {
        foreach (GameObject go in gos)
        {
            go.GetComponent<SpriteRenderer>().material = lights;
            offlight = true;
        }
    }

    public void Onlight()
    {
        foreach (GameObject go in gos)
        {
            go.GetComponent<SpriteRenderer>().material = temp;
            offlight = false;
        }
    }
}
