/*
 * Moves the player in world x and y from a Joystick every frame, scaled by MoveSpeed. Outward
 * motion is blocked once the position passes ±150 on an axis. Player_Stat.Evolution overwrites
 * MoveSpeed at each stage.
 */
using UnityEngine;

public class MoveByTouch : MonoBehaviour
{
    public Joystick joystick;
    public float MoveSpeed = 0.6f;
    float HorizontalMove;
    float VerticalMove;

    private void Update()
    {
        Move();
    }


    public void Move()
    {
        // Joystick axes are scaled first, so the bound checks below work on the final per-second
        // speed.
        HorizontalMove = joystick.Horizontal * MoveSpeed;
        VerticalMove = joystick.Vertical * MoveSpeed;

        // Only the outward component is zeroed, so the player can still move back inside. For
        // example, at x = 151 a move of +0.3 is dropped, while -0.3 is kept.
        if (transform.position.x > 150 || transform.position.x < -150)
        {
            if (transform.position.x >= 150)
            {
                if (HorizontalMove > 0)
                {
                    HorizontalMove = 0;
                }
            }
            else if (transform.position.x < -150)
            {
                if (HorizontalMove < 0)
                {
                    HorizontalMove = 0;
                }
            }
        }

        if (transform.position.y > 150 || transform.position.y < -150)
        {
            if (transform.position.y >= 150)
            {
                if (VerticalMove > 0)
                {
                    VerticalMove = 0;
                }
            }
            else if (transform.position.y < -150)
            {
                if (VerticalMove < 0)
                {
                    VerticalMove = 0;
                }
            }
        }

        // Skipping the zero case avoids two no-op translations per frame.
        if (HorizontalMove != 0 || VerticalMove != 0 )
        {
            // Full tilt moves MoveSpeed units per second, whatever the frame rate.
            transform.Translate(Vector3.right * HorizontalMove * Time.deltaTime,Space.World);
            transform.Translate(Vector3.up * VerticalMove * Time.deltaTime, Space.World);
        }

    }
}
