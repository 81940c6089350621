/*
 * A decoy button that sinks up to 0.3 units while the player or a cube stands on it and snaps back
 * when any collider leaves, moving nothing else.
 */
using UnityEngine;

public class wrongbatton : MonoBehaviour
{
    public float opLo = 3f;
    protected Vector3 restPosition;

    // Start is called before the first frame update
    void Start()
    {
        restPosition = transform.position;
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player" || other.tag == "cube")
        {
            if (this.transform.position.y > restPosition.y - 0.3f)
            {
                this.transform.Translate(Vector2.down * Time.deltaTime);
            }
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        this.transform.position = restPosition;
    }
}
