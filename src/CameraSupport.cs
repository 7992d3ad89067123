/*
 * Measures the camera's visible world rectangle and tells where a given bound sits against it.
 * GetWorldBound builds the rectangle on each call, and CollideWorldBound first scales that
 * rectangle and then tests the bound against it.
 */
using UnityEngine;

public class CameraSupport : MonoBehaviour {
    public enum WorldBoundStatus { CollideTop, CollideLeft, CollideRight, CollideBottom, Outside, Inside };

    /// <summary>
    /// Height is twice the orthographic size and width is the height times the aspect. A size of 50
    /// with aspect 1 gives a 100 by 100 box around the camera.
    /// </summary>
    public Bounds GetWorldBound () {
        Camera cam = GetComponent<Camera>();
        float height = 2f * cam.orthographicSize;
        return new Bounds(transform.position, new Vector3(height * cam.aspect, height, 0f));
    }

    // region scales the world bound: 1 is 100%
    public WorldBoundStatus CollideWorldBound (Bounds b, float region) {
        Bounds world = GetWorldBound();
        // Scaling the size keeps the centre fixed, so a region of 0.5 turns a span of -50 to 50
        // into -25 to 25.
        world.size = world.size * region;

        if (b.max.x < world.min.x || b.min.x > world.max.x ||
            b.max.y < world.min.y || b.min.y > world.max.y)
            return WorldBoundStatus.Outside;
        // The order of the checks sets priority: a bound that crosses both the top and the left
        // edge reports CollideTop.
        if (b.max.y > world.max.y) return WorldBoundStatus.CollideTop;
        if (b.min.x < world.min.x) return WorldBoundStatus.CollideLeft;
        if (b.max.x > world.max.x) return WorldBoundStatus.CollideRight;
        if (b.min.y < world.min.y) return WorldBoundStatus.CollideBottom;
        return WorldBoundStatus.Inside;
    }
}
