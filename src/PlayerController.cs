/*
 * Drives the player body. FixedUpdate reads the axes, sets velocity and facing, and runs the
 * walking sound, ground check, ladder climbing, wall raycast and wall-slide speed cap. Update uses
 * those flags for trail puffs, landing, normal jumps, wall hops, wall jumps, the wall-slide state
 * and the super jump. Trigger enter and exit change state by tag: saucer gravity, slippery zones,
 * wall-slide zones, death stops, reversed gravity and slow balls. speed and jumpForce are shared:
 * zones overwrite them, and several paths set them back to 6 and 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    bool facingRight = true;
    /// <summary>
    /// +1 or -1, negated together with facingRight in Flip. A wall hop multiplies by its negative
    /// to push away from the wall.
    /// </summary>
    int facingDirection = 1;

    public Color playerOriginalColor;
    public float speed;
    public float jumpForce;

    private float moveInput;
    private float moveVerticalInput;

    /// <summary>
    /// Length of the upward ray that finds ladders.
    /// </summary>
    public float distance;

    private Rigidbody2D rb;
    private bool isGrounded;

    public Transform groundCheck;
    public float checkRadius;
    public LayerMask whatIsGround;
    public LayerMask whatIsLadder;
    private bool isClimbing;
    /// <summary>
    /// Gravity scale applied in every physics step while not climbing. Sucker and the saucer exit
    /// overwrite it.
    /// </summary>
    public float playerGravity;

    private bool isMoving;

    public Transform wallCheck;
    public float wallCheckDistance;

    RaycastHit2D wallCheckHit;

    private bool isWallSliding;
    /// <summary>
    /// Positive limit. Downward speed while wall sliding is capped at its negative.
    /// </summary>
    public float maxWallSlidingVelocity;

    /// <summary>
    /// Turned on and off only by the WallSliding and NoWallSliding trigger tags.
    /// </summary>
    private bool isWallSlidingActive;

    public Vector2 wallHopDirection;
    public Vector2 wallJumpDirection;

    public float wallHopForce;
    public float wallJumpForce;


    /// <summary>
    /// Jumps left. Being grounded or wall sliding refills it to extaJumpValue. Each jump costs one,
    /// and a wall hop or wall jump costs one more.
    /// </summary>
    private int extraJumps;
    public int extaJumpValue;

    public Animator camAnim;


    private bool landed;
    public GameObject landingEffect;
    public GameObject startJumpEffect;
    private bool jumpEffect;

    public Animator animator;
    public GameObject trailEffect;
    public GameObject trailEffectPosition;

  

    /// <summary>
    /// The trail timer counts down from this value only while there is horizontal input.
    /// </summary>
    public float startTimeBtwTrail = 1f;  
    public float timeBtwTrail = 1f;

    /// <summary>
    /// True while Rotation has turned the player upside down.
    /// </summary>
    private bool top;

    public float timeForSucker;

    AudioSource audioSource;
    public AudioClip walkingClip;
    public AudioClip jumpClip;
    public AudioClip landClip;
    public AudioClip Death;

    public float timeToConstraint = 2.5f;

    public AudioManager soundManager;

    public float slowDownSpeedBall;
    public float jumpForceBall;

    public TimeManagers timeManager;

    public float slipperyEffectorSpeed;
    public float slipperyEffectorJump;

    SpriteRenderer playerSprite;
    public Color slipperyEffectorColor;

    public bool isRedMushOn;

    public Transform feetPos;

    public float superJump;
    private float jumpTimeCounter;
    public float jumpTime;
   
    private bool isJumping;
    bool deathSoundActive;
    bool walkingSoundActive;

    public AudioClip superJumpSound;
    public bool isSuperJump;

    bool DeadFxActive = false;
    public GameObject deadFX;
    public Transform deadFxPos;

    /// <summary>
    /// Kept so leaving the saucer can stop the waiting coroutine.
    /// </summary>
    IEnumerator suckerRoutine;

    void Start()
    {
        

        extraJumps = extaJumpValue;
        rb = GetComponent<Rigidbody2D>();

        audioSource = GetComponent<AudioSource>();

        playerSprite = GetComponent<SpriteRenderer>();
        playerSprite.color = playerOriginalColor;

        // Normalized so the push equals the force value: (1, 2) becomes about (0.447, 0.894).
        wallHopDirection.Normalize();
        wallJumpDirection.Normalize();

        // Keeps the camera's Animator from the Inspector, so the "Shake" flag reaches the camera.
        camAnim = camAnim.GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        moveInput = Input.GetAxis("Horizontal");
        // Only the horizontal velocity is replaced; the vertical velocity is kept. GetAxis gives
        // -1 to 1.
        rb.velocity = new Vector2(moveInput * speed, rb.velocity.y);

        animator.SetFloat("Speed", Mathf.Abs(moveInput));

        // Flip the player to right
        if (!facingRight && moveInput > 0)
        {
            Flip();
        }
        //Flip the player to left
        else if (facingRight && moveInput < 0)
        {
            Flip();
        }

        if (moveInput != 0 )
        {
            isMoving = true;
        }
        else
        {
            isMoving = false;
        }

        // The walking clip starts only when the source is idle, so it waits for any jump, land or
        // death clip to finish.
        if (isMoving && isGrounded)
        {
            if (!audioSource.isPlaying)
            {
                audioSource.PlayOneShot(walkingClip);
                walkingSoundActive = true;
            }
        }
        else if (isMoving == false && walkingSoundActive)
        {
            // Stops the walking steps once the horizontal input ends, so jump, land and death
            // clips played without input are not cut off.
            audioSource.Stop();
            walkingSoundActive = false;
        }

       
        // Updated after the sound check, so the sound uses the previous step's grounded state.
        isGrounded = Physics2D.OverlapCircle(groundCheck.position, checkRadius, whatIsGround);

        // Any ladder collider within distance above the body's pivot turns climbing on.
        RaycastHit2D hitInfo = Physics2D.Raycast(transform.position, Vector2.up, distance, whatIsLadder);
        moveVerticalInput = Input.GetAxis("Vertical");

        if (hitInfo.collider != null)
        {
            isClimbing = true;
            animator.SetBool("IsClimbing", true);
        }
        else
        {
            isClimbing = false;
            animator.SetBool("IsClimbing", false);
        }

        // Climbing replaces the vertical velocity and removes gravity: speed 6 with vertical input
        // 0.5 gives 3 units per second upward.
        if (isClimbing)
        {
            rb.velocity = new Vector2(rb.velocity.x, moveVerticalInput * speed);
            rb.gravityScale = 0;
        }
        else
        {
            rb.gravityScale = playerGravity;
        }

        // The ray points the way the player faces. Its result stays in wallCheckHit until the next
        // physics step, and Update reads it there.
        if (facingRight == true)
        {
            wallCheckHit = Physics2D.Raycast(wallCheck.position, Vector2.right, wallCheckDistance, whatIsGround);
        }

        if (facingRight == false)
        {
            wallCheckHit = Physics2D.Raycast(wallCheck.position, Vector2.left, wallCheckDistance, whatIsGround);
        }

        // Only the fall is capped: with a limit of 2, a vertical speed of -5 becomes -2, and
        // upward speed is left alone.
        if (isWallSliding)
        {
            if (rb.velocity.y < -maxWallSlidingVelocity)
            {
                rb.velocity = new Vector2(rb.velocity.x, -maxWallSlidingVelocity);
            }
        }
    }

    void Update()
    {

      

        // moveInput comes from the last physics step. With startTimeBtwTrail 1, one puff spawns
        // per second of movement.
        if (moveInput != 0)
        {
            if (timeBtwTrail <= 0)
            {
                Instantiate(trailEffect, trailEffectPosition.transform.position, Quaternion.identity);
                timeBtwTrail = startTimeBtwTrail;
            }
            else
            {
                timeBtwTrail -= Time.deltaTime;
            }
        }

        // landed is set in every airborne frame, so the first grounded frame after it spawns the
        // landing effect, switches the animator, plays the land clip and rearms the start-jump
        // puff.
        if (isGrounded == true)
        {
            extraJumps = extaJumpValue;

            if (landed)
            {
                Instantiate(landingEffect, groundCheck.position, Quaternion.identity);
                landed = false;
                jumpEffect = true;
                animator.SetBool("IsJumping", false);
                animator.SetBool("IsLanding", true);
                audioSource.PlayOneShot(landClip);
            }
        }
        else
        {
            landed = true;
            animator.SetBool("IsLanding", false);

        }
        if (isWallSliding)
        {
            extraJumps = extaJumpValue;
        }

        // Both alternatives need a Jump press and extraJumps above zero, so a press jumps whenever
        // jumps remain, on a wall or not.
        if (Input.GetButtonDown("Jump") && extraJumps > 0 || Input.GetButtonDown("Jump") && extraJumps > 0 && isWallSliding == true)
        {
            if (jumpEffect)
            {
                Instantiate(startJumpEffect, groundCheck.position, Quaternion.identity);
                jumpEffect = false;
            }

            

            // Replaces the whole velocity, horizontal included, until the next FixedUpdate sets x
            // again.
            rb.velocity = Vector2.up * jumpForce;
            extraJumps--;

            animator.SetBool("IsJumping", true);

            // The normal jump clip is skipped when either super jump flag is on.
            if (!isSuperJump && !isRedMushOn)
            {
                audioSource.PlayOneShot(jumpClip);
            }
            



            // Wall hop with no horizontal input: the impulse pushes away from the wall and adds to
            // the upward jump velocity. With extraJumps 2, the jump and the hop together leave 0.
            if (isWallSliding == true && moveInput == 0 && Input.GetButtonDown("Jump"))
            {
                isWallSliding = false;
                extraJumps--;

                Vector2 forceToAdd = new Vector2(wallHopForce * wallHopDirection.x * -facingDirection, wallHopForce * wallHopDirection.y);
                rb.AddForce(forceToAdd, ForceMode2D.Impulse);
            }

            // Wall jump with horizontal input: the push follows moveInput's sign and size. It can
            // also run off the wall while isWallSlidingActive is on. extraJumps can drop below
            // zero here until the next refill, since only "> 0" is checked.
            if ((isWallSliding == true || isWallSlidingActive == true ) && (moveInput != 0 && Input.GetButtonDown("Jump")))
            {
                isWallSliding = false;
                extraJumps--;

                Vector2 forceToAdd = new Vector2(wallJumpForce * wallJumpDirection.x * moveInput, wallJumpForce * wallJumpDirection.y);
                rb.AddForce(forceToAdd, ForceMode2D.Impulse);
            }
        }
        // Wall sliding needs a wall ahead, falling or zero vertical speed, being in the air, and
        // isWallSlidingActive, which the WallSliding and NoWallSliding zones turn on and off.
        if (wallCheckHit && rb.velocity.y <= 0 && isGrounded == false && isWallSlidingActive == true)
        {
            isWallSliding = true;
        }
        else
        {
            isWallSliding = false;
        }


        // Runs after the normal jump block in the same frame, so a grounded press with isRedMushOn
        // replaces the jumpForce velocity with superJump.
        if (isGrounded && Input.GetButtonDown("Jump") && isRedMushOn)
        {
            isJumping = true;
            

            jumpTimeCounter = jumpTime;

            rb.velocity = Vector2.up * superJump;

            if (isSuperJump && isRedMushOn)
            {
                audioSource.PlayOneShot(superJumpSound);
            }
           

            if (Input.GetKey("Jump") && isJumping)
            {

                if (jumpTimeCounter > 0)
                {
                    rb.velocity = Vector2.up * jumpForce;
                    jumpTimeCounter -= Time.deltaTime;
                }
                else
                {
                    isJumping = false;
                }
               
            }
        }

       
    }

    /// <summary>
    /// Negating the x scale mirrors the sprite and everything under this transform.
    /// </summary>
    private void Flip()
    {
        facingRight = !facingRight;

        // multiply the player's x local scale by -1

        Vector3 Scale = transform.localScale;
        Scale.x *= -1;
        transform.localScale = Scale;

        facingDirection *= -1;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("FlyingSaucer"))
        {
           // Each entry stores a new routine, so the exit stops only the latest one.
           suckerRoutine = Sucker();
           StartCoroutine(suckerRoutine);
        }

        // Inside a "Slippery Effector" zone, time is sped up, the sprite is tinted and speed and
        // jump take the slippery values. On exit, speed and jump go back to 6 and 8.
        if (collision.CompareTag("Slippery Effector"))
        {
            SlipperyEffectorVariations();
            // The speed-up itself is carried out by the TimeManagers instance. OriginalPitch here
            // only waits 5 seconds.
            timeManager.speeded = true;
            timeManager.DoSpeedmotion();
            StartCoroutine(OriginalPitch());

            playerSprite.color = slipperyEffectorColor;
        }

        // Entering a "WallSliding" zone turns on wall sliding, and super jump for good. No shown
        // code turns super jump off.
        if (collision.CompareTag("WallSliding"))
        {
                isRedMushOn = true;
                isSuperJump = true;
                isWallSlidingActive = true;

                camAnim.SetBool("Shake", true);
        }

        // Turns wall sliding off and clears the camera shake started by a WallSliding zone.
        if (collision.CompareTag("NoWallSliding"))
        {
            isWallSlidingActive = false;
            camAnim.SetBool("Shake", false);
        }

        // Freezes horizontal movement and rotation but not vertical movement. The sound and the
        // effect play once until StopConstraints clears their flags timeToConstraint seconds later
        // (2.5 by default).
        if (collision.CompareTag("DeathPlayerStop"))
        {
            
            animator.SetBool("IsDead", true);

            if (!deathSoundActive)
            {
                audioSource.PlayOneShot(Death);
                deathSoundActive = true;
            }
            
            animator.SetBool("IsJumping", false);
            rb.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;

            StartCoroutine(StopConstraints());

            if (!DeadFxActive)
            {
                Instantiate(deadFX, deadFxPos.position, Quaternion.identity);
                DeadFxActive = true;
            }
        }

        // Sets gravity upward for every 2D body in the scene, freezes x and turns the player
        // upside down. NormalGravity restores the gravity after 4 seconds but not the constraints
        // or the rotation.
        if (collision.CompareTag("NoGravity"))
        {
            Physics2D.gravity = new Vector2(0, 9.81f);

            rb.constraints = RigidbodyConstraints2D.FreezePositionX;
            Rotation();
            StartCoroutine(NormalGravity());
        }

        // Speed and jump take the ball values until NormalSpeedAndJump sets them to 6 and 8 after
        // 5 seconds of scaled time.
        if (collision.CompareTag("Slow Ball"))
        {
            timeManager.slowed = true;
            timeManager.DoSlowMotion();
            SlowDownPlayer();
            StartCoroutine(NormalSpeedAndJump());

            StartCoroutine(OriginalPitch());
        }

       
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("FlyingSaucer"))
        {
            // Leaving the saucer stops a Sucker that is still waiting and sets playerGravity to 1.
            // It stays 1 for later steps, whatever value the Inspector had.
            StopCoroutine(suckerRoutine);
            playerGravity = 1;
            rb.gravityScale = playerGravity;
            Rotation();
        }
        if (collision.CompareTag("Slippery Effector"))
        {
            // Fixed values 6 and 8, not the ones from the Inspector.
            NormalSpeedAndJumpForce();
            playerSprite.color = playerOriginalColor;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
       
    }

    /// <summary>
    /// Alternates between 180° on z and upright, based on top. It toggles facingRight without
    /// touching the scale or facingDirection.
    /// </summary>
    private void Rotation()
    {
        if (top == false)
        {
            transform.eulerAngles = new Vector3(0, 0, 180f);
        }
        else
        {
            transform.eulerAngles = Vector3.zero;
        }

        facingRight = !facingRight;
        top = !top;
    }

    /// <summary>
    /// After timeForSucker seconds, sets playerGravity to -1 and negates the current scale, so 3
    /// becomes -3. The next physics step off a ladder then writes -1 from playerGravity.
    /// </summary>
    IEnumerator Sucker()
    {
        yield return new WaitForSeconds(timeForSucker);
        playerGravity = -1;
        Debug.Log("Sucking");
        rb.gravityScale *= playerGravity;
    }
    /// <summary>
    /// Lets the body move in x again, ends the dead animation and rearms the death sound and
    /// effect.
    /// </summary>
    IEnumerator StopConstraints()
    {
        yield return new WaitForSeconds(timeToConstraint);

        animator.SetBool("IsDead", false);
        rb.constraints = RigidbodyConstraints2D.FreezeRotation;
        DeadFxActive = false;
        deathSoundActive = false;
    }

    IEnumerator NormalGravity()
    {
        yield return new WaitForSeconds(4.0f);
        Physics2D.gravity = new Vector2(0, -9.81f);
    }

    public void SlowDownPlayer()
    {
        speed = slowDownSpeedBall;
        jumpForce = jumpForceBall;
    }

    /// <summary>
    /// Counts scaled time, so slow motion stretches the 5 seconds in real time.
    /// </summary>
    public IEnumerator NormalSpeedAndJump()
    {
        yield return new WaitForSeconds(5f);

        speed = 6;
        jumpForce = 8;
    }

    public void SlipperyEffectorVariations()
    {
        speed = slipperyEffectorSpeed;
        jumpForce = slipperyEffectorJump;
    }

    public void NormalSpeedAndJumpForce()
    {
        speed = 6;
        jumpForce = 8;
    }

  
    public IEnumerator OriginalPitch()
    {
        yield return new WaitForSeconds(5f);
    }
}
