/*
 * A Vehicle that also spins a ball mesh, so the ball appears to roll along at the vehicle's speed.
 */
using UnityEngine;

public class VehicleBall : Vehicle 
{
    private float circuit;

    public GameObject Ball;

    private void Start()
    {
        // Pi times the mesh height, which is the circumference when the height is the ball's
        // diameter.
        this.circuit = Mathf.PI * this.Ball.GetComponent<MeshFilter>().sharedMesh.bounds.size.y;
    }

    //--------------------------------------------------------------------------

    public void Set(GameObject ball)
    {
        this.Ball = ball;
    }

    protected override void Update()
    {
        base.Update();

        // Degrees equal distance divided by circuit, times 360; a speed of 2 over 0.016 s with a
        // circuit of pi gives about 3.7 degrees.
        this.Ball.transform.Rotate(new Vector3(speed * Time.deltaTime * 360.0f / this.circuit, 0.0f, 0.0f));
    }
}
