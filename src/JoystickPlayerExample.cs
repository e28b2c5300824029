/*
 * Moves a 3D rigidbody from a VariableJoystick.
 */
using UnityEngine;

public class JoystickPlayerExample : MonoBehaviour
{
    public float speed;
    public VariableJoystick variableJoystick;
    public Rigidbody rb;
    
    public void FixedUpdate()
    {
        // Joystick vertical maps to world forward (z) and horizontal to world x.
        Vector3 direction = Vector3.forward * variableJoystick.Vertical + Vector3.right * variableJoystick.Horizontal;
        // VelocityChange ignores mass.
        rb.AddForce(direction * speed * Time.fixedDeltaTime, ForceMode.VelocityChange);    
    }
}
