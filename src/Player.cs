/*
 * Moves a 2D character from keyboard input, jumps only when grounded, and reacts to tagged
 * triggers by saving a checkpoint, returning to it, boosting jumps or moving to the finish.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private float speed = 5f;
    private bool isGrounded;
    private int live = 5;
    private float jumpForce = 8.5f;
    private Vector3 checkpoint;
    public Vector3 finish;
    private Rigidbody2D rd;
    private SpriteRenderer sprite;
    void Awake()
    {
        checkpoint= this.transform.position;
        jumpForce = 8.5f;
        live = 5;
        speed = 5f;
        rd = GetComponent<Rigidbody2D>();
        sprite = GetComponentInChildren<SpriteRenderer>();
    }

    private void Update()
    {
        if (Input.GetButton("Horizontal")) 
        {
            Run();
        }
        if(isGrounded && Input.GetButtonDown("Jump"))
        {
            Jump();
        }

    }

    private void FixedUpdate()
    {
        CheckGround();
    }

    private void Run()
    {
        Vector3 dir = transform.right * Input.GetAxis("Horizontal");
        // MoveTowards caps each step at speed times deltaTime, so at speed 5 and a 0.02 s frame
        // the character moves at most 0.1 units.
        transform.position = Vector3.MoveTowards(transform.position, transform.position + dir, speed * Time.deltaTime);


    }

    private void Jump()
    {
        rd.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
    }

    private void CheckGround()
    {
        Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, 0.3f);
        // More than one collider within 0.3 units of the pivot is needed to count as grounded.
        isGrounded = colliders.Length > 1;

        
    }

    void OnTriggerStay2D(Collider2D other)
    {
       
     if (other.tag == "checkpoint")
        {
          // Saved on every physics step while inside, so the checkpoint ends up as the last
          // position within the trigger.
          checkpoint=this.transform.position;
                isGrounded =false;
        }
       else if (other.tag == "playerfall")
        {
            this.transform.position = checkpoint; 
        }
        else if (other.tag == "wrongbutton")
        {
            this.transform.position = checkpoint;
        }
        else if (other.tag == "jumper")
        {
            // Raised only while inside the jumper; OnTriggerExit2D restores 8.5.
            jumpForce = 15f;
        }
        else if (other.tag == "Finish")
        {
            this.transform.position = finish;
        }
         
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "jumper")
        {
            jumpForce = 8.5f;
        }
    }

}
