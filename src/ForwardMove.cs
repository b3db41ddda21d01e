using UnityEngine;

/// <summary>
/// Once GetMove is called, the object rises 2 units per second for 1 second and is then
/// deactivated.
/// </summary>
public class ForwardMove : MonoBehaviour
{
    private float time;
    private bool canMove;
    // Start is called before the first frame update
    void Start()
    {
        canMove = false;
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (canMove)
        {
            time += Time.deltaTime;
            transform.position += new Vector3(0,Time.deltaTime * 2,0);
            if(time > 1)
            {
                canMove = false;
                gameObject.SetActive(false);
            }
        }
    }

    public void GetMove()
    {
        canMove = true;
    }
}
