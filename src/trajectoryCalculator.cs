/*
 * Samples a ballistic path from this object's position with projectileVelocity and gravity into a
 * LineRenderer, one point every 1/trajectoryPrecision seconds, up to maximumIterations points.
 * With endAtImpactPoint set, each segment is linecast and the line is cut at the first collider
 * hit; that hit is returned, otherwise an empty RaycastHit.
 */
using UnityEngine;

public class trajectoryCalculator : MonoBehaviour {

    public bool endAtImpactPoint;

    public Vector3 projectileVelocity;
    public LineRenderer lineRendererToDrawTrajectory;

    public bool calculateOnScriptStart = true;
    public Vector3 gravity = new Vector3(0, -9.81f, 0);
    public float trajectoryPrecision = 100;
    public int maximumIterations = 1000;

   public RaycastHit calculateTrajectory()
    {
        RaycastHit hit = new RaycastHit();
        if(lineRendererToDrawTrajectory)
        {
            lineRendererToDrawTrajectory.SetVertexCount(maximumIterations);

            Vector3 startPosition = transform.position;
            Vector3 lastPosition = transform.position;
            // Starting one step below zero puts vertex 0 at t = 0; at precision 100, vertex 50 is
            // 0.5 s out.
            float startTime = -(1 / trajectoryPrecision);
            bool hasHit = false;
            
            for (int i = 0; i < maximumIterations; i++)
            {
                if (!hasHit)
                {
                    startTime += (1 / trajectoryPrecision);
                    Vector3 newPosition = startPosition + projectileVelocity * startTime + 0.5f * gravity * Mathf.Pow(startTime, 2);

                    lineRendererToDrawTrajectory.SetPosition(i, newPosition);
                    
                    if (endAtImpactPoint)
                    {
                        if (Physics.Linecast(lastPosition, newPosition, out hit))
                        {
                            hasHit = true;
                            // Cutting the count to i drops vertex i, the point just past the hit,
                            // and every later one; the remaining iterations do nothing.
                            lineRendererToDrawTrajectory.SetVertexCount(i);
                        }
                    }
                    lastPosition = newPosition;
                }
            }
        }

        if (!lineRendererToDrawTrajectory)
        {
            Debug.Log("No line renderer specified in inspector to draw trajectory to!");
        }

        // This is a default RaycastHit when nothing was hit or no line renderer is set.
        return hit;
    }

}
