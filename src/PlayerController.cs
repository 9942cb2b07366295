/*
 * Moves the player horizontally from the Horizontal axis and faces the sprite toward the input. It
 * feeds the resulting speed to the animator and loads ClearScene on touching a Goal trigger.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float moveSpeed;
    float _Dashspeed;

    float _velocity;
    Rigidbody2D rb2D;
    SpriteRenderer spriteR;

    Animator animator;

    Transform _transform;

    void Start()
    {
        animator = GetComponent<Animator>();
        rb2D = GetComponent<Rigidbody2D>();
        spriteR = GetComponent<SpriteRenderer>();
        _transform = transform;
    }

    void Update()
    {
        float x = Input.GetAxisRaw("Horizontal");



        // Multiplying by Time.timeScale stops movement while paused. For example, moveSpeed 5 with
        // x 1 and shift held gives 10. _Dashspeed starts at 0, so the first frame does not move.
        _velocity = moveSpeed * x * _Dashspeed * Time.timeScale;
        rb2D.velocity = new Vector2(_velocity, rb2D.velocity.y);

        if (spriteR != null)
        {
            // When x is 0, the facing is left as it was.
            if (x > 0)
            {
                spriteR.flipX = false;
            }
            else if (x < 0)
            {
                spriteR.flipX = true;
            }
        }
        if (animator != null)
        {
            animator.SetFloat("Speed", Mathf.Abs(_velocity));
        }

        // This is set after the velocity has been used, so a shift press takes effect on the next
        // frame.
        if ((Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift)))
        {
            _Dashspeed = 2;
        }
        else
        {
            _Dashspeed = 1;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Goal"))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("ClearScene");
        }
    }

}
