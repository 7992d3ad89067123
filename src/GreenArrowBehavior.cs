using UnityEngine;

/// <summary>
/// W and S move along the arrow's own up axis, and A and D turn it. Both are scaled by
/// smoothDeltaTime, so the speeds are per second.
/// </summary>
public class GreenArrowBehavior : MonoBehaviour {
    //---------------------
    // Behavior Properties
    //---------------------

    // speed to move the hero
    public float mHeroSpeed = 20f;

    // speed to rotate (degrees starting in +y direction and counterclocwise)
    public float mHeroRotateSpeed = 45f;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        //--------------------------
        // Move your hero
        //--------------------------
        // for vertical and horizontal displacements and move it
        // locoalPosition is relative to its parent
        Vector3 pos = transform.localPosition;

        // Amount to change by
        // UP
        if (Input.GetKey(KeyCode.W))
        {
            // the increment to be applied
            pos += mHeroSpeed * Time.smoothDeltaTime * transform.up;
        }
        // DOWN
        if (Input.GetKey(KeyCode.S))
        {
            // the increment to be applied
            pos -= mHeroSpeed * Time.smoothDeltaTime * transform.up;
        }
        //--------------------------
        // Rotate your hero
        //--------------------------
        // LEFT
        if (Input.GetKey(KeyCode.A))
        {
            // rotate the tranform component along the z axis
            transform.Rotate(transform.forward, mHeroRotateSpeed * Time.smoothDeltaTime);
        }
        // RIGHT
        if (Input.GetKey(KeyCode.D))
        {
            // rotate the tranform component along the z axis
            transform.Rotate(transform.forward, -mHeroRotateSpeed * Time.smoothDeltaTime);
        }

        //------------------------------------------------
        // if in contact with the boundaries calculate respawn position
        //------------------------------------------------ 


        CameraSupport cam =
            Camera.main.GetComponent<CameraSupport>();

        // Without a CameraSupport on the main camera, the arrow is never respawned and can leave
        // the view.
        if (cam != null)
        {
            // these are the bounds of our hero
            Bounds b = GetComponent<Renderer>().bounds;

            CameraSupport.WorldBoundStatus status =
            cam.CollideWorldBound(b, 1f /* 100% */ );

            //print the status on console
            if (status != CameraSupport.WorldBoundStatus.Inside)
            {
                Debug.Log("Touching the world edge: " + status.ToString());

                // random respawn position inside the world bounds
                pos.x = cam.GetWorldBound().min.x + Random.value *
                cam.GetWorldBound().size.x;
                // Random.value lies in 0..1, so with min.y -50 and size 100, a value of 0.25 gives
                // -25; z is kept.
                pos.y = cam.GetWorldBound().min.y + Random.value *
                cam.GetWorldBound().size.y;
            }
        }

        // Written once at the end, so a respawn replaces this frame's movement rather than adding
        // to it.
        transform.localPosition = pos;


    }
}
