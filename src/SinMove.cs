using UnityEngine;

public class SinMove : MonoBehaviour
{
    private bool sinMove;
    private float angle;
    // Start is called before the first frame update
    void Start()
    {
        sinMove = false;
        angle = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (sinMove)
        {
            angle += Time.deltaTime;
            // Vertical speed is sin(10*angle), so it bobs with a period of about 0.63 s and about
            // 0.1 units of travel each way.
            transform.position += new Vector3(0f, Time.deltaTime * Mathf.Sin(angle * 10f), 0f);
        }
    }

    public void SinMoveStart()
    {
        sinMove = true;
    }
}
