namespace UnityStandardAssets.SceneUtils
{
    using UnityEngine;

    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;                      // The object that we will set the target on after instantiating it

        public float surfaceOffset = 1.5f;                  // Raise the instantiated target position by a little so it doesn't interfere with ground clicking

        
        private void Update()
        {
            if (!Input.GetMouseButtonDown(0)) return;       // We are only interested when the user clicks

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			RaycastHit hit;
            if (!Physics.Raycast(ray, out hit))
                return;                                     // Did the user click on something in the scene?
			// Offsets along the surface normal, not world up: on flat ground a normal of (0,1,0)
			// puts the marker 1.5 units above the hit point, while on a wall it moves out from the
			// wall.
			transform.position = hit.point + hit.normal * surfaceOffset;	// Move this object

            // The receiver needs a SetTarget method taking a Transform, or Unity logs an error.
            if (setTargetOn != null) setTargetOn.SendMessage("SetTarget", transform);     // Magic line
        }
    }
}
