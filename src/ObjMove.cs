using UnityEngine;

public class ObjMove : MonoBehaviour
{
    private Vector3 to;
    private float speed;
    private bool move;

    // Start is called before the first frame update
    void Start()
    {
        move = false;
    }

    // Update is called once per frame
    void Update()
    {
        LerpMove();
    }

    public void SetMove(Vector3 to, float speed)
    {
        this.to = to;
        this.speed = speed;
        move = true;
    }

    private void LerpMove()
    {
        if (move)
        {
            // Moves a fraction speed*deltaTime of the remaining gap each frame, e.g. speed 1 at 60
            // fps covers about 1.7% per frame, so it slows near the end.
            this.transform.position = Vector3.Lerp(transform.position, to, speed * Time.deltaTime);
            // Exact equality is reached only when the gap falls under Vector3's comparison
            // tolerance; until then move stays true.
            if (transform.position == to)
            {
                move = false;
            }
        }
    }

}
