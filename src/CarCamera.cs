/*
 * Follows the car from above in LateUpdate, easing its position toward a point topOffset above the
 * car and its yaw toward the car's heading times a per-road rotation factor. Set(RoadData) picks
 * the height and factor from the road. Set() snaps the camera above the origin and resets
 * heading-wrap tracking; Start and Car.Run call it.
 */
using UnityEngine;

public class CarCamera : MonoBehaviour
{
    public Car Car;

    /// <summary>
    /// Defaults that Start replaces with Parameters values.
    /// </summary>
    private float speedForwardPosition = 10;
    private float speedUpPosition = 10;
    private float speedRotation = 8;

    /// <summary>
    /// Factor applied to the car's yaw before the camera eases toward it.
    /// </summary>
    private float rotation = 0;
    private float topOffset = 100;
    private float lookAngle = 70;

    /// <summary>
    /// Unwrapped heading is Angle plus correctionCarAngle, so turning from 350 to 10 gives 370.
    /// With a factor of 0.5 the target moves from 175 to 185 instead of jumping to 5.
    /// </summary>
    private float lastCarAngle;
    private float correctionCarAngle;

    void Start()
    {
        this.speedForwardPosition = Parameters.Main.CameraSpeedForwardPosition;
        this.speedUpPosition = Parameters.Main.CameraSpeedUpPosition;
        this.speedRotation = Parameters.Main.CameraSpeedRotation;

        this.lookAngle = Parameters.Main.CameraLookAngle;

        var camera = GetComponent<Camera>();
        var mat = camera.projectionMatrix;
        mat.m12 -= 0.3f;   // 30% вертикальный сдвиг камеры вниз.
        camera.projectionMatrix = mat;

        // Places the camera before its first LateUpdate.
        Set();
    }

    public void Set()
    {
        transform.localEulerAngles = new Vector3(this.lookAngle, 0, 0);

        transform.position = new Vector3(0, topOffset, 0);

        lastCarAngle = this.Car.Angle;
        correctionCarAngle = 0;
    }

    void LateUpdate ()
    {
        // A jump of 180 degrees or more means the yaw wrapped past 0/360; a turn added to or taken
        // from the offset keeps the camera target continuous.
        if (Mathf.Abs(lastCarAngle - Car.Angle) >= 180)
        {
            correctionCarAngle += lastCarAngle > Car.Angle ? 360 : -360;
        }
        lastCarAngle = Car.Angle;

        transform.localEulerAngles = new Vector3(
                                                    this.lookAngle,
                                                    Mathf.LerpAngle(transform.localEulerAngles.y, (this.Car.Angle + correctionCarAngle) * this.rotation, Time.deltaTime * speedRotation),
                                                    0
                                 );

        // Height eases toward topOffset at speedUpPosition, and the combined point then eases at
        // speedForwardPosition; the inner lerp reads the camera's current world y.
        transform.position = Vector3.Lerp(transform.position, Car.transform.position + Vector3.up * Mathf.Lerp(transform.position.y, this.topOffset, Time.deltaTime * speedUpPosition), Time.deltaTime * speedForwardPosition);
    }

    /// <summary>
    /// Values not listed fall back to Near and None.
    /// </summary>
    public void Set(RoadData road)
    {
        switch (road.CameraPosition)
        {
            case CameraPositionType.Near:
                this.topOffset = Parameters.Main.CameraPositionNear;
                break;

            case CameraPositionType.Normal:
                this.topOffset = Parameters.Main.CameraPositionNormal;
                break;

            case CameraPositionType.Far:
                this.topOffset = Parameters.Main.CameraPositionFar;
                break;

            default:
                this.topOffset = Parameters.Main.CameraPositionNear;
                break;
        }

        switch(road.CameraRotation)
        {
            case CameraRotationType.None:
                this.rotation = Parameters.Main.CameraRotationNone;
                break;

            case CameraRotationType.Small:
                this.rotation = Parameters.Main.CameraRotationSmall;
                break;

            case CameraRotationType.Medium:
                this.rotation = Parameters.Main.CameraRotationMedium;
                break;

            case CameraRotationType.Hard:
                this.rotation = Parameters.Main.CameraRotationHard;
                break;

            default:
                this.rotation = Parameters.Main.CameraRotationNone;
                break;
        }

    }
}
