/*
 * A pressure button that raises a door while the player or a cube rests on it and lowers the door
 * back toward its start once it leaves. The trigger callbacks press the button and set the
 * touching, open and close flags, and FixedUpdate reads those flags each physics step to move the
 * door.
 */
using UnityEngine;

public class ButtonONOFF : MonoBehaviour
{
    /// <summary>
    /// Distance the door may rise past its start; at one unit per second, 3 takes about three
    /// seconds.
    /// </summary>
    public float opLo=3f;
    protected bool touching;
    protected bool open;
    protected bool close = true;
    protected Vector3 restPosition;
    protected Vector3 doorRestPosition;
    public Rigidbody2D door;
    /// <summary>
    /// Chooses whether the limit is checked on x or y; the door moves along its local up either
    /// way.
    /// </summary>
    public bool X=false;

    // Start is called before the first frame update
    void Start()
    {
        restPosition = this.transform.position;
        doorRestPosition = door.transform.position;
    }

    void FixedUpdate()
    {
        if (this.open == true && door.position.y < (doorRestPosition.y + opLo) && this.touching == true && this.X == false) { 
        door.transform.Translate(Vector2.up * Time.deltaTime);
        }
        else if (this.open == true && door.position.x < (doorRestPosition.x + opLo) && this.touching == true && this.X == true)
        {
            door.transform.Translate(Vector2.up * Time.deltaTime);
        }
        else
        {
            // At the limit or with nothing pressing, open stays cleared until the next trigger
            // stay sets it again.
            this.open = false;
            this.close = true;
        }

        if (this.close == true && door.position.y > (doorRestPosition.y) && this.touching == false && this.X == false)
        {
            door.transform.Translate(Vector2.down * Time.deltaTime);
        }
        else if (this.close == true && door.position.x > (doorRestPosition.x) && this.touching == false && this.X == true)
        {
            door.transform.Translate(Vector2.down * Time.deltaTime);
        }
    }
    void OnTriggerStay2D(Collider2D other)
    {
        this.close = false;
        this.open = true;
        if (other.tag == "Player" || other.tag == "cube")
        {
            if (this.transform.position.y > restPosition.y-0.3f)
            {
                this.transform.Translate(Vector2.down * Time.deltaTime);
                this.touching = true;
            }
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        // Any collider leaving snaps the button back; the player or a cube leaving clears touching.
        this.transform.position = restPosition;
        if (other.tag == "Player" || other.tag == "cube")
        {
            this.touching = false;
        }
    }
}
