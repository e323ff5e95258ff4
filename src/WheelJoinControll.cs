using UnityEngine;

/// <summary>
/// Runs on the car body; its WheelJoint2D components must be ordered rear (0) then front (1).
/// </summary>
public class WheelJoinControll : MonoBehaviour
{
    public bool collideWithWheel;
    private Vector2 frontWheelAnchor;
    private Vector2 rearWheelAnchor;
    WheelJoint2D[] wheels;
    // Start is called before the first frame update
    void Start()
    {
        wheels = gameObject.GetComponents<WheelJoint2D>();
        // Anchors are captured once here, so exits restore whatever the joints held at start.
        frontWheelAnchor = wheels[1].anchor; // wheels[1] is front wheel and it will initial front wheel anchor
        rearWheelAnchor = wheels[0].anchor; // wheels[0] is rear wheel and it will initial rear wheel anchor
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        // Set by any collision, not only wheels, and cleared by any single exit.
        collideWithWheel = true;
        if (col.collider.name == "FrontWheel")
        {
            Debug.Log("FrontWheelEnter");
            Vector2 collidedFrontWheelAnchor = new Vector2(0.372f, -0.5714754f);
            wheels[1].anchor = collidedFrontWheelAnchor; //replace with collided wheel anchor
        }
        if (col.collider.name == "RearWheel")
        {
            Debug.Log("RearWheelEnter");
            Vector2 collidedRearWheelAnchor = new Vector2(-0.372f, -0.5714754f);
            wheels[0].anchor = collidedRearWheelAnchor; // replace with collided anchor
        }
    }
    private void OnCollisionExit2D(Collision2D col)
    {
        collideWithWheel = false;
        if (col.collider.name == "RearWheel")
        {
            Debug.Log("RearWheelExit");
            wheels[0].anchor = rearWheelAnchor; // replace with original position
        }
        if (col.collider.name == "FrontWheel")
        {
            Debug.Log("FrontWheelExit");
            wheels[1].anchor = frontWheelAnchor; // replace with original position
        }
    }
}
