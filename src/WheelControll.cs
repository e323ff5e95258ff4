using UnityEngine;

/// <summary>
/// Runs on each wheel; acts only if its name is exactly "FrontWheel" or "RearWheel".
/// </summary>
public class WheelControll : MonoBehaviour
{
    public WheelJoint2D[] wheelJoints;

    private Vector2 frontWheelAnchor;
    private Vector2 rearWheelAnchor;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an active "Car body" with two or more WheelJoint2D components, rear at index 0,
        // front at index 1.
        wheelJoints = GameObject.Find("Car body").GetComponents<WheelJoint2D>(); //find car body gameobject and get its wheel joint components
        if (gameObject.name == "FrontWheel") // find if the object name is "FrontWheel"
        {
            frontWheelAnchor = wheelJoints[1].anchor; // wheelJoints[1] is front wheel and it will initial front wheel anchor
        }
        if (gameObject.name == "RearWheel") // find if the object name is "RearWheel"
        {
            rearWheelAnchor = wheelJoints[0].anchor; // wheelJoints[0] is rear wheel and it will initial rear wheel anchor
        }
        frontWheelAnchor = new Vector2(0.372f, -0.4244975f);
        rearWheelAnchor = new Vector2(-0.3696916f, -0.4209293f);

    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (gameObject.name == "FrontWheel" && col.collider.name == "Car body")
        {
            Debug.Log("FrontWheelEnter");
            // Front anchor y drops from -0.4244975 to -0.5714754, about 0.147, in the car body's
            // local space.
            Vector2 collidedFrontWheelAnchor = new Vector2(0.372f, -0.5714754f);
            wheelJoints[1].anchor = collidedFrontWheelAnchor; //replace with collided wheel anchor
        }
        if (gameObject.name == "RearWheel" && col.collider.name == "Car body")
        {
            Debug.Log("RearWheelEnter");
            // Rear x also shifts, from -0.3696916 to -0.372.
            Vector2 collidedRearWheelAnchor = new Vector2(-0.372f, -0.5714754f);
            wheelJoints[0].anchor = collidedRearWheelAnchor; // replace with collided anchor
        }
        Debug.Log("Enter");
    }
    private void OnCollisionExit2D(Collision2D col)
    {
        if (gameObject.name == "RearWheel" && col.collider.name == "Car body")
        {
            Debug.Log("RearWheelExit");
            wheelJoints[0].anchor = rearWheelAnchor; // replace with original position
        }
        if (gameObject.name == "FrontWheel" && col.collider.name == "Car body")
        {
            Debug.Log("FrontWheelExit");
            wheelJoints[1].anchor = frontWheelAnchor; // replace with original position
        }
        Debug.Log("Exit");
    }
}
