/*
 * Drives a drone from touch or mouse input. Each new press gives one upward push, and a held press
 * sets a constant sideways step and raises the engine sound's pitch, while release lowers the
 * pitch. The static stopFrame halts sideways motion and re-arms the sound, which Update then
 * starts once.
 */
using UnityEngine;

public class SpinBlades : MonoBehaviour
{
    public float upForce = 200f;
    public float movingForce = 200f;
    public Rigidbody2D rb;
    public static float frameMove;
    public Animator animator;
    public bool screenTouch = false;
    public bool clicked = false;
    public static bool paused = false;
    public static bool droneFlying = true;
    static bool touchedGround = true;
    public AudioSource flying;
    public Transform drone;
    float droneHeight;
    float previousDroneHeight;
    float pitch = 0.1f;
    bool up = true;
    void Start()
    {

    }

    public void soundStop()
    {
        flying.Stop();
    }
    // Update is called once per frame
    void Update()

    {
        flying.pitch = pitch;

        // Any touch or a held left mouse button, ignored while paused.
        if ((0 < Input.touchCount && paused == false) || (Input.GetMouseButton(0) && paused == false))
        {
            // up stays cleared while the press is held, so the force is applied only on the first
            // frame of each press.
            if (up)
            {
                rb.AddForce(new Vector2(0, upForce));
            }
            up = false;
            screenTouch = true;
            // frameMove is static and starts at 0, so the drone does not move sideways until the
            // first press, and again after each stopFrame.
            frameMove = 0.1f;
            droneFlying = true;

            pitchUp();
        }
        else
        {
            up = true;
            screenTouch = false;
            pitchDown();
        }

        animator.SetBool("Gas", screenTouch);
        if ((droneFlying || paused) && touchedGround)
        {
            flying.Play();
            touchedGround = false;

        }


        transform.Translate(frameMove, 0f, 0f);

        previousDroneHeight = droneHeight;
    }


    /// <summary>
    /// Raises pitch by 0.1 per frame and holds it at 0.5, and pitchDown works the same way downward
    /// to 0.1.
    /// </summary>
    public void pitchUp()
    {
        if (pitch < 0.5f)
        {
            pitch += 0.1f;
        }
        else
        {
            pitch = 0.5f;
        }
    }

    public void pitchDown()
    {
        if (pitch > 0.2f)
        {
            pitch -= 0.1f;
        }
        else
        {
            pitch = 0.1f;
        }

    }

    public static void stopFrame()
    {
        frameMove = 0f;
        droneFlying = false;
        touchedGround = true;
    }

}
