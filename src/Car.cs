/*
 * Drives the player's car along a road each frame. Update moves it straight or along a Bezier
 * spline, easing speed toward a main and then a target value, and turns a tap into the action
 * armed by the last ride trigger. CarMesh trigger callbacks feed SetRide, SetCollect, SetTutorial
 * and BreakRoad, which set the pending ride state, the spline to follow and the window of tracks
 * ahead and behind. Set must come before Run: Set loads speeds and points from the road, and Run
 * resets the car and starts the delayed StartRun that enables movement. The last ride trigger of a
 * road starts SetNextLevel, which reports progress and then builds the next road or ends the game.
 */
using System;
using System.Collections;
using UnityEngine;

public class Car : MonoBehaviour
{
    public CarCamera CarCamera;
    public CarMesh CarMesh;
    /// <summary>
    /// Helper transform that LevelCorrecting parents to the current track to measure the car's
    /// sideways offset in track space; it is handed back to the car afterward.
    /// </summary>
    public Transform LevelCorrection;
    public SpriteRenderer Background;

    [Header("Particles")]
    public ParticleSystem Particles;


    /// <summary>
    /// Track that owns the most recent ride trigger; PrepareTrackNext, BreakRoad and the tutorial
    /// steps all act on it and its Prev/Next neighbours.
    /// </summary>
    private Track track;

    /// <summary>
    /// Track count used as the denominator of the distance percentage; SetTracksCount fills it from
    /// Game.Road.
    /// </summary>
    private int tracks;
    private int tracksTraveled;

    /// <summary>
    /// True makes the whole car follow the spline tangent; false turns only CarMesh, as lane
    /// changes do, so the car's own heading is unchanged.
    /// </summary>
    private bool splineRotateBody = true;
    /// <summary>
    /// Action armed by the latest ride trigger, which a tap in Update turns into rideAction; Level
    /// means a tap does nothing.
    /// </summary>
    private RideState ride = RideState.Level;
    /// <summary>
    /// Movement mode run by Update: None drives straight, Spline follows splineActive, Slow brakes
    /// and End stops the car.
    /// </summary>
    private RideState rideAction = RideState.None;
    private TutorialType tutorialType = TutorialType.None;

    private GameObject car;
    private GameObject carDrivingCourse;

    /// <summary>
    /// Curve armed for the next tap; splineActive is the curve being followed, moved onto the car's
    /// pose when it starts.
    /// </summary>
    private BezierSpline spline;
    private BezierSpline splineActive;
    /// <summary>
    /// Normalized position along splineActive, from 0 at its start to 1 at its end.
    /// </summary>
    private float splineProgress;
    /// <summary>
    /// Seconds left over in the frame that passed the spline's end; they are driven straight so the
    /// overshoot is not lost.
    /// </summary>
    private float splineDeltaTime;
    /// <summary>
    /// Tap made during the last 30% of a spline, replayed by the tap handling once the spline
    /// finishes.
    /// </summary>
    private bool splineEndTouch;

    /// <summary>
    /// Current speed. speedMain is the cruising value the car climbs back to at Acceleration, and
    /// speedTarget is the higher value reached after it, also used as the base for braking.
    /// </summary>
    private float speed;
    private float speedMain;
    private float speedTarget;

    private Transform wheelLeftCar;
    private Transform wheelRightCar;
    private Transform wheelLeftDrivingCourse;
    private Transform wheelRightDrivingCourse;
    /// <summary>
    /// Car yaw stored on the previous call, against which SetWheelRotation measures which way the
    /// car is turning.
    /// </summary>
    private float wheelRotation;

    /// <summary>
    /// Movement and input run only while this is true; StartRun sets it, and a crash or a full stop
    /// clears it.
    /// </summary>
    private bool run;

    /// <summary>
    /// Road points handed to Game.Player when a level finishes; pointsCollected counts the pickups
    /// taken this run.
    /// </summary>
    private int points;
    private int pointsCollected;
    private float distance;

    public float Speed
    {
        get { return speed; }
        set { speed = value; }
    }
    public float SpeedMain
    {
        get { return speedMain; }
        set { speedMain = value; }
    }
    public float SpeedTarget
    {
        get { return speedTarget; }
        set { speedTarget = value; }
    }
    /// <summary>
    /// Speed actually applied to movement, scaled by Parameters.Main.DrivingCourseSpeed while
    /// DrivingCourse is on; for example, speed 10 with a factor of 0.5 moves 5 units per second.
    /// </summary>
    public float SpeedFinal
    {
        get { return speed * (DrivingCourse ? Parameters.Main.DrivingCourseSpeed : 1); }
    }
    public float SpeedTargetFinal
    {
        get { return speedTarget * (DrivingCourse ? Parameters.Main.DrivingCourseSpeed : 1); }
    }
    /// <summary>
    /// The climb back to SpeedMain gains half of SpeedMain each second, so it takes two seconds
    /// from zero; from SpeedMain up to SpeedTarget the gain is a fixed 2 units per second.
    /// </summary>
    public float Acceleration
    {
        get { return SpeedMain * 0.5f; }
    }
    public float AccelerationTarget
    {
        get { return 2; }
    }

    /// <summary>
    /// The setter sends the integer percentage to the panel; with tracks = 12, a value of 3 shows
    /// (int)(3/12*100) = 25. Writes made straight to the field skip this update.
    /// </summary>
    public int TracksTraveled
    {
        get { return tracksTraveled; }
        set
        {
            tracksTraveled = value;
            PanelInterface.SetDistance((int)((float)tracksTraveled / tracks * 100));
        }
    }
    public float Distance
    {
        get { return distance; }
        private set { distance = value; }
    }
    /// <summary>
    /// Write-only; each assignment also updates the panel.
    /// </summary>
    public int Points
    {
        set
        {
            points = value;
            PanelInterface.SetPoints(points);
        }
    }
    public int PointsCollected
    {
        get { return pointsCollected; }
        set
        {
            pointsCollected = value;
            PanelInterface.SetPointsCollected(pointsCollected);
        }
    }

    /// <summary>
    /// Picks which model is shown and whether SpeedFinal applies the course factor.
    /// </summary>
    public bool DrivingCourse { get; set; }

    /// <summary>
    /// World yaw in degrees, read by CarCamera every frame to follow the car's heading.
    /// </summary>
    public float Angle
    {
        get { return transform.eulerAngles.y; }
    }

    /// <summary>
    /// Builds the driving-course model once, hidden under CarMesh, and caches its front wheels; the
    /// normal model is instead recreated per run in SetCar. The follow camera starts disabled and
    /// the background shown.
    /// </summary>
    private void Awake()
    {
        carDrivingCourse = Instantiate(Parameters.Main.DrivingCourseCar);
        carDrivingCourse.transform.SetParent(CarMesh.transform);
        carDrivingCourse.SetActive(false);
        wheelLeftDrivingCourse = carDrivingCourse.transform.Find("Wheel_FL");
        wheelRightDrivingCourse = carDrivingCourse.transform.Find("Wheel_FR");

        CarCamera.gameObject.SetActive(false);
        Background.gameObject.SetActive(true);
    }


    /// <summary>
    /// Loads a road's speeds and points. A SpeedTarget of 0 falls back to Speed, so the car just
    /// cruises at that speed.
    /// </summary>
    public void Set(RoadData road, int points)
    {

        this.Distance = 0;

        this.Points = points;
        this.PointsCollected = 0;

        this.Speed = road.Speed;
        this.SpeedMain = road.Speed;
        this.SpeedTarget = road.SpeedTarget != 0 ? road.SpeedTarget : road.Speed;

        CarCamera.Set(road);

        PanelInterface.SetLevel();
    }


    /// <summary>
    /// Resets ride state and splines, rebuilds the model, applies the course choice, recounts
    /// tracks and recenters the camera, then starts StartRun. run stays false until StartRun's
    /// delays pass, so Update does nothing before then.
    /// </summary>
    public void Run(bool drivingCourse)
    {
        ride = RideState.Level;
        rideAction = RideState.None;

        spline = null;
        splineActive = null;

        SetCar();
        SetDrivingCourse(drivingCourse);
        SetTracksCount(true);

        CarCamera.Set();

        CoroutineManager.Start(StartRun());
    }

    /// <summary>
    /// Plays the start sound; after RunDelay the car scales in, and half a RunDelay later driving
    /// begins. With a RunDelay of 2, the car appears at 2 s and moves at 3 s.
    /// </summary>
    private IEnumerator StartRun()
    {
        AudioManager.PlaySound(Parameters.Audio.Start);

        yield return new WaitForSeconds(Parameters.Main.RunDelay);
        CoroutineManager.Start(ShowCar());

        yield return new WaitForSeconds(Parameters.Main.RunDelay * 0.5f);
        this.run = true;

        yield return null;
    }

    /// <summary>
    /// Returns the previous model to the pool and creates the one chosen in the player's world
    /// data, at zero scale so ShowCar can grow it. Transform.Find yields null unless the prefab has
    /// Wheel_FL and Wheel_FR children.
    /// </summary>
    private void SetCar()
    {
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;

        CarMesh.transform.localEulerAngles = Vector3.zero;

        if (car != null)
            PoolManager.Destroy(this.car);

        car = PoolManager.Create(Game.PlayerWorldData.GetCar().Prefab);
        car.transform.SetParent(CarMesh.transform);
        car.transform.position = Vector3.zero;
        car.transform.localScale = Vector3.zero;

        wheelLeftCar = car.transform.Find("Wheel_FL");
        wheelRightCar = car.transform.Find("Wheel_FR");
        wheelLeftCar.localEulerAngles = wheelRightCar.localEulerAngles = Vector3.zero;
        wheelRotation = 0;

        Particles.gameObject.SetActive(false);
    }

    /// <summary>
    /// On leaving course mode, Speed is multiplied by the course factor so that SpeedFinal stays
    /// the same once the factor stops applying.
    /// </summary>
    private void SetDrivingCourse(bool drivingCourse)
    {
        if (DrivingCourse && !drivingCourse)
        {
            Speed *= Parameters.Main.DrivingCourseSpeed;
        }

        this.DrivingCourse = drivingCourse;

        car.SetActive(!this.DrivingCourse);
        carDrivingCourse.SetActive(this.DrivingCourse);

        carDrivingCourse.transform.position = Vector3.zero;
        carDrivingCourse.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Runs only while driving and not held by a tutorial. Each frame picks one movement mode by
    /// rideAction, then handles taps.
    /// </summary>
    private void Update()
    {
        if (!run || this.Tutorial())
        {
            return;
        }

        if (rideAction == RideState.End)
        {

            // Stopping deceleration scales with SpeedTarget; at zero the car stops and run is
            // cleared, so Update returns early from then on.
            Speed -= SpeedTarget * Parameters.Main.CarStoping * Time.deltaTime;
            if (Speed <= 0)
            {
                this.Speed = 0;
                this.run = false;

                rideAction = RideState.None;
            }

            transform.Translate(Vector3.forward * this.SpeedFinal * Time.deltaTime);
        }
        else if (rideAction == RideState.Slow)
        {
            // Brakes at SpeedTarget*CarBraking per second down to 30% of SpeedTarget, so a target
            // of 20 stops falling at 6. Reaching that floor clears both rideAction and ride: the
            // next frame accelerates normally, and taps do nothing until another trigger.
            Speed -= SpeedTarget * Parameters.Main.CarBraking * Time.deltaTime;
            if (Speed <= SpeedTarget * 0.3f)
            {
                Speed = SpeedTarget * 0.3f;

                rideAction = RideState.None;
                this.ride = RideState.None;
            }

            transform.Translate(Vector3.forward * this.SpeedFinal * Time.deltaTime);

            Distance += this.SpeedFinal * Time.deltaTime;
        }
        else
        {
            // Accelerates first up to SpeedMain, then on to SpeedTarget, clamping at each; if
            // SpeedTarget is not above SpeedMain, the second stage never runs.
            if (Speed < SpeedMain)
            {
                Speed += this.Acceleration * Time.deltaTime;
                if (Speed > SpeedMain)
                {
                    Speed = SpeedMain;
                }
            }
            else if (Speed < SpeedTarget)
            {
                Speed += this.AccelerationTarget * Time.deltaTime;
                if (Speed > SpeedTarget)
                {
                    Speed = SpeedTarget;
                }
            }

            if (rideAction == RideState.Spline)
            {
                // Progress per second is SpeedFinal over the spline's length, so the curve is
                // driven at linear speed; speed 10 on a length-20 spline takes 2 s.
                this.splineProgress += Time.deltaTime * (SpeedFinal / splineActive.Distance);
                if (this.splineProgress > 1f)
                {
                    // Turns the overshoot back into seconds: progress 1.05 at a rate of 0.5 per
                    // second leaves (1.05-1)/0.5 = 0.1 s, which is driven straight once the curve
                    // ends.
                    this.splineDeltaTime = (this.splineProgress - 1f) / (SpeedFinal / splineActive.Distance);
                    this.splineProgress = 1f;
                }

                transform.position = splineActive.GetPoint(this.splineProgress);

                // Comes to SpeedFinal*deltaTime, added even on the frame that overshoots.
                this.Distance += splineActive.Distance * Time.deltaTime * (SpeedFinal / this.splineActive.Distance);

                // The tangent from GetDirection is added to the position to give a look-at point;
                // the chosen transform is aimed at it and the wheels steer by its yaw change.
                if (this.splineRotateBody)
                {
                    transform.LookAt(transform.localPosition + splineActive.GetDirection(splineProgress));
                    SetWheelRotation(transform);
                }
                else
                {
                    CarMesh.transform.LookAt(transform.localPosition + splineActive.GetDirection(splineProgress));
                    SetWheelRotation(CarMesh.transform);
                }

                // At the end, the leftover time is driven straight along the new heading, the
                // wheels are straightened and the mode goes back to None so a new action can
                // start.
                if (this.splineProgress >= 1)
                {
                    if (this.splineDeltaTime != 0)
                    {
                        transform.Translate(Vector3.forward * this.SpeedFinal * this.splineDeltaTime);
                    }
                    this.SetWheelRotation();

                    this.splineActive = null;

                    this.rideAction = RideState.None;
                }
            }
            else
            {
                transform.Translate(Vector3.forward * this.SpeedFinal * Time.deltaTime);

                this.Distance += this.SpeedFinal * Time.deltaTime;
            }
        }


        // Taps act only when a trigger has armed something other than Level and no tutorial is
        // showing; a buffered splineEndTouch counts as a tap.
        if (ride != RideState.Level && tutorialType == TutorialType.None && (Input.GetMouseButtonDown(0) || splineEndTouch))
        {

            // A tap in the last 30% of a spline is remembered; the action below fires on the frame
            // when rideAction is back to None.
            if (this.rideAction == RideState.Spline && this.splineProgress >= 0.7)
            {
                this.splineEndTouch = true;
            }

            if (this.rideAction == RideState.None)
            {
                switch (this.ride)
                {
                    // Slow brakes and ends the current track; Ride and Turn follow the armed
                    // spline with the body turning; each side plays its lane-change curve with
                    // only the mesh turning, then arms the opposite side so the next tap switches
                    // back.
                    case RideState.Slow:
                        this.rideAction = RideState.Slow;
                        this.SetTrackEnd(this.track);
                        break;

                    case RideState.Ride:
                        this.SetSplineActive(true);
                        break;

                    case RideState.Turn:
                        this.SetSplineActive(true);
                        break;

                    case RideState.SideLeft:
                        this.SetSplineActive(false);
                        this.SetSplineDoubleSide(RideState.SideRight);
                        break;

                    case RideState.SideRight:
                        this.SetSplineActive(false);
                        this.SetSplineDoubleSide(RideState.SideLeft);
                        break;
                }

                // Cleared only here, so a buffered tap is used up just once, when an action can
                // start.
                this.splineEndTouch = false;
            }
        }
    }

    /// <summary>
    /// Steers the front wheels by the sign of this frame's yaw change, wrapped to the range -180 to
    /// below 180; going from 350 to 10 gives -340+360 = 20, which counts as positive. The
    /// WheelAngle magnitude is scaled by a triangle over progress: 0 at both ends of the spline and
    /// full at 0.5, so progress 0.25 gives half.
    /// </summary>
    private void SetWheelRotation(Transform obj)
    {
        float yawChange = obj.eulerAngles.y - wheelRotation;
        if (yawChange >= 180)
            yawChange -= 360;
        else if (yawChange < -180)
            yawChange += 360;

        float angle = Parameters.Main.WheelAngle * (yawChange >= 0 ? 1 : -1);

        angle *= splineProgress <= 0.5f ? splineProgress / 0.5f : (1 - splineProgress) / 0.5f;

        if (DrivingCourse)
        {
            wheelLeftDrivingCourse.localEulerAngles = wheelRightDrivingCourse.localEulerAngles = new Vector3(0, angle, 0);
        }
        else
        {
            wheelLeftCar.localEulerAngles = wheelRightCar.localEulerAngles = new Vector3(0, angle, 0);
        }

        // The car transform's yaw is stored, not obj's, as the reference for the next call.
        this.wheelRotation = transform.eulerAngles.y;
    }

    /// <summary>
    /// Straightens the active model's wheels and syncs the reference yaw; called when a spline
    /// finishes.
    /// </summary>
    private void SetWheelRotation()
    {
        wheelRotation = transform.eulerAngles.y;

        if (DrivingCourse)
        {
            wheelLeftDrivingCourse.localEulerAngles = wheelRightDrivingCourse.localEulerAngles = Vector3.zero;
        }
        else
        {
            wheelLeftCar.localEulerAngles = wheelRightCar.localEulerAngles = Vector3.zero;
        }
    }

    /// <summary>
    /// Starts the armed spline, placing its transform on the car's pose so the curve begins where
    /// the car is now. With no spline armed it returns and rideAction is unchanged.
    /// </summary>
    private void SetSplineActive(bool rotateBody)
    {
        if (spline == null)
            return;

        splineActive = spline;
        splineActive.transform.position = transform.position;
        splineActive.transform.rotation = transform.rotation;

        splineProgress = 0;
        splineDeltaTime = 0;

        rideAction = RideState.Spline;

        this.splineRotateBody = rotateBody;
    }

    /// <summary>
    /// Arms a lane-change curve by name from world data; any state other than the two sides sets
    /// ride but leaves spline as it was.
    /// </summary>
    private void SetSplineDoubleSide(RideState state)
    {
        ride = state;
        switch (ride)
        {
            case RideState.SideLeft:
                this.spline = Game.WorldData.GetSpline("Ride_DoubleLeft");
                break;

            case RideState.SideRight:
                this.spline = Game.WorldData.GetSpline("Ride_DoubleRight");
                break;
        }
    }

    private void FinishRoad()
    {
        CoroutineManager.Start(this.SetNextLevel());
    }

    /// <summary>
    /// Waits until the car has gone 30% of the End marker's local z past the track origin; a track
    /// at z 100 with End at local z 50 waits for z 115.
    /// </summary>
    private IEnumerator SetNextLevel()
    {
        var pos = track.transform.position.z + track.transform.Find("End").localPosition.z * 0.3f;

        while (transform.position.z < pos)
        {
            yield return new WaitForEndOfFrame();
        }

        // Lane correction and the switch back from the course model run alongside the rest of this
        // coroutine.
        CoroutineManager.Start(LevelCorrecting());

        if (DrivingCourse)
        {
            CoroutineManager.Start(ChangeDrivingCourse());
        }

        // Marks the whole road as travelled, so the panel shows 100%.
        TracksTraveled = tracks;

        AudioManager.PlaySound(Parameters.Audio.NewLevel);

        // Reports the level with the distance scaled by DistanceCorrection and floored.
        Game.Player.FinishLevel(Game.Road.Level, this.pointsCollected, this.points, tracks, Mathf.FloorToInt(this.Distance * Parameters.Main.DistanceCorrection));
        // The next road's count comes from TracksNext; the counter is reset through the field, so
        // the panel still shows 100% until the next trigger.
        this.SetTracksCount(false);

        // If another road exists, this advances the level, fades the background to its color and
        // builds it a second later; otherwise it stops the car, shrinks it and shows the restart
        // panel at once.
        if (Game.Road.Level + 1 < Game.WorldData.Roads.Count)
        {
            Game.Road.SetNextLevel();
            CoroutineManager.Start(ChangeBackgroundColor(Game.Road.Level));

            yield return new WaitForSeconds(1);
            Game.Road.CreateNext();
        }
        else //Finish
        {
            rideAction = RideState.End;

            yield return HideCar();

            Game.Player.RoadFinished();
            CoroutineManager.Start(ShowPanelRestart(false));
        }

        yield return null;
    }

    private void SetTracksCount(bool start)
    {
        if (start)
        {
            // At run start, one track fewer than Game.Road.Tracks is counted.
            this.tracks = Game.Road.Tracks - 1;
            this.TracksTraveled = 0;
        }
        else
        {
            this.tracks = Game.Road.TracksNext;
            this.tracksTraveled = 0;
        }
    }

    /// <summary>
    /// Grows the active model from 0 to 1 at a rate of 5 per second, about 0.2 s, then snaps it to
    /// exactly 1.
    /// </summary>
    private IEnumerator ShowCar()
    {
        var obj = DrivingCourse ? this.carDrivingCourse.transform : this.car.transform;

        float time = 0;
        obj.localScale = Vector3.zero;

        while (time < 1)
        {
            time += Time.deltaTime * 5;
            obj.localScale = new Vector3(time, time, time);

            yield return new WaitForEndOfFrame();
        }

        obj.localScale = Vector3.one;

        yield return null;
    }

    /// <summary>
    /// Reverse of ShowCar, shrinking the model to exactly zero over about 0.2 s; SetNextLevel waits
    /// on it before ending the road.
    /// </summary>
    private IEnumerator HideCar()
    {
        var obj = DrivingCourse ? this.carDrivingCourse.transform : this.car.transform;

        float time = 1;
        obj.localScale = Vector3.one;

        while (time > 0)
        {
            time -= Time.deltaTime * 5;
            obj.localScale = new Vector3(time, time, time);

            yield return new WaitForEndOfFrame();
        }

        obj.localScale = Vector3.zero;

        yield return null;
    }

    /// <summary>
    /// Shrinks the course model, swaps to the normal car through SetDrivingCourse(false) so the
    /// speed is rescaled, then grows the car back; each half takes about 0.2 s.
    /// </summary>
    private IEnumerator ChangeDrivingCourse()
    {
        float time = 0;

        while (time < 1)
        {
            time += Time.deltaTime * 5;
            carDrivingCourse.transform.localScale = new Vector3(1 - time, 1 - time, 1 - time);
            yield return new WaitForEndOfFrame();
        }

        carDrivingCourse.SetActive(false);
        car.SetActive(true);

        car.transform.localScale = Vector3.zero;

        SetDrivingCourse(false);

        time = 0;
        car.transform.localScale = Vector3.zero;

        while (time < 1)
        {
            time += Time.deltaTime * 5;
            car.transform.localScale = new Vector3(time, time, time);
            yield return new WaitForEndOfFrame();
        }

        car.transform.localScale = Vector3.one;

        yield return null;
    }

    /// <summary>
    /// Parents LevelCorrection to the track at the car's pose, so its localPosition.x is the car's
    /// sideways offset from the track's centre line. LevelCorrection stays fixed under the track,
    /// so that offset does not change during the loop.
    /// </summary>
    private IEnumerator LevelCorrecting()
    {
        float levelCorrectionTime = 0;
        float position = 0;
        float positionLast = 0;

        LevelCorrection.SetParent(track.transform);
        LevelCorrection.rotation = transform.rotation;
        LevelCorrection.position = transform.position;

        while (levelCorrectionTime < 1)
        {
            // Rate is SpeedTarget*0.1 per second, so a target of 20 finishes in half a second.
            levelCorrectionTime += Time.deltaTime * SpeedTarget * 0.1f;

            positionLast = position;
            position = Mathf.Lerp(0, LevelCorrection.localPosition.x, levelCorrectionTime);

            // Each frame moves the car along its own left axis by the change in the lerped offset;
            // Mathf.Lerp clamps, so the steps add up to exactly the offset.
            transform.Translate(Vector3.left * (position - positionLast));

            yield return new WaitForEndOfFrame();
        }

        LevelCorrection.SetParent(transform);

        yield return null;
    }

    public void SetBackgroundColor(Color color)
    {
        Background.color = color;
    }
    
    /// <summary>
    /// Fades from the current color to the given road's color over about one second, then sets the
    /// final color exactly.
    /// </summary>
    private IEnumerator ChangeBackgroundColor(int level)
    {
        Color colorFrom = Background.color;
        Color colorTo = Game.WorldData.Roads[level].Color;

        float time = 0;
        while (time < 1)
        {
            time += Time.deltaTime;

            Background.color = Color.Lerp(colorFrom, colorTo, time);

            yield return new WaitForEndOfFrame();
        }

        Background.color = colorTo;

        yield return null;
    }

    /// <summary>
    /// Hides the pickup so it cannot be counted again, then increments and shows the count.
    /// </summary>
    public void SetCollect(Transform obj)
    {
        obj.gameObject.SetActive(false);

        this.PointsCollected++;

        AudioManager.PlaySound(Parameters.Audio.Collect);
    }

    /// <summary>
    /// Handles a ride trigger, whose grandparent must carry the Track component. The trigger's name
    /// sets what the next tap will do; any name not listed is taken as a turn, and world data looks
    /// up its spline by that name.
    /// </summary>
    public void SetRide(Transform obj)
    {
        this.track = obj.parent.parent.gameObject.GetComponent<Track>();

        switch (obj.name)
        {
            case "Ride_Level":
                this.ride = RideState.Level;
                // Cancels the increment below, so the level-end trigger is not counted as a track.
                tracksTraveled--;
                FinishRoad();
                break;

            case "Ride_Double":
                // Only marks the track as begun; ride is unchanged.
                this.track.Set(this, TrackState.Begin, this.track.transform);
                break;

            case "Ride_DoubleLeft":
                this.SetSplineDoubleSide(RideState.SideLeft);
                break;

            case "Ride_DoubleRight":
                this.SetSplineDoubleSide(RideState.SideRight);
                break;

            case "Ride_Slow":
                this.ride = RideState.Slow;
                this.SetTrackBegin(this.track);
                break;

            case "Ride":
                this.ride = RideState.Ride;
                this.spline = GetSpline();
                break;

            default:
                this.ride = RideState.Turn;
                this.spline = Game.WorldData.GetSpline(obj.name);
                break;

        }

        // Every other trigger counts one track, and the prepared window of tracks then moves
        // forward.
        TracksTraveled++;

        PrepareTrackNext();
    }

    /// <summary>
    /// For a straight Ride, this reuses the next track's turn curve when that track's trigger is a
    /// named turn, meaning not Ride, Ride_Level, Ride_Slow or any name containing Double. Otherwise
    /// it picks a random default spline, since the int Range excludes its upper bound.
    /// </summary>
    private BezierSpline GetSpline()
    {
        if (track.Next != null && track.Next.Ride != null)
        {
            var obj = track.Next.Ride;

            if (obj.name != "Ride" && obj.name.IndexOf("Double") == -1 && obj.name != "Ride_Level" && obj.name != "Ride_Slow")
            {
                return Game.WorldData.GetSpline(obj.name);
            }
        }

        return Parameters.Main.SplinesDefault[UnityEngine.Random.Range(0, Parameters.Main.SplinesDefault.Length)];
    }

    /// <summary>
    /// Crash handling, ignored unless the car is running. It stops the car, stops and hides the
    /// current track plus up to two on each side, reports the failed level with tracks and
    /// corrected distance, and shows the restart panel after ShowRestartDelayTime.
    /// </summary>
    public void BreakRoad(Transform obj = null)
    {
        if (!run)
            return;

        Particles.gameObject.SetActive(true);

        this.DrivingCourse = false;

        run = false;

        track.StopAndHide();

        if (track.Next != null)
        {
            track.Next.StopAndHide();

            if (track.Next.Next != null)
            {
                track.Next.Next.StopAndHide();
            }
        }

        if (track.Prev != null)
        {
            track.Prev.StopAndHide();

            if (track.Prev.Prev != null)
            {
                track.Prev.Prev.StopAndHide();
            }
        }

        AudioManager.PlaySound(Parameters.Audio.Fail);
        AudioManager.StopSoundsLoop();

        Game.Player.BreakLevel(Game.Road.Level, this.pointsCollected, TracksTraveled, Mathf.FloorToInt(this.Distance * Parameters.Main.DistanceCorrection));

        Game.Player.RoadFinished();

        CoroutineManager.Start(ShowPanelRestart(true));
    }

    private IEnumerator ShowPanelRestart(bool delayTime = true)
    {
        if (delayTime)
        {
            yield return new WaitForSeconds(Parameters.UI.ShowRestartDelayTime);
        }

        CanvasUI.GetPanel<PanelRestart>().Set(Background.color);
        CanvasUI.GetPanel<PanelRestart>().ShowAds();
        CanvasUI.GetPanel<PanelRestart>().Showing();

        yield return null;
    }

    /// <summary>
    /// Moves the window of tracks: the track two back is ended, the next one is set to Prepare and
    /// the one after to Init. Does nothing before any trigger has set track.
    /// </summary>
    public void PrepareTrackNext()
    {
        if (this.track == null)
            return;

        this.track.SetTriggers();
        this.track.SetSigns();


        if (track.Prev != null && track.Prev.Prev != null)
        {
            this.SetTrackEnd(track.Prev.Prev);
        }

        if (track.Next != null)
        {
            track.Next.Set(this, TrackState.Prepare, track.Next.transform);

            if (track.Next.Next != null)
            {
                track.Next.Next.Set(this, TrackState.Init, track.Next.Next.transform);
            }
        }
    }

    public void SetTrackBegin(Track track)
    {
        track.Set(this, TrackState.Begin, track.transform);
    }

    public void SetTrackEnd(Track track)
    {
        track.Set(this, TrackState.End, track.transform);
    }

    /// <summary>
    /// Shows the tutorial prompt and records its type; a Stop tutorial also disables the track
    /// until the player taps.
    /// </summary>
    public void SetTutorial(Transform obj)
    {
        var tutorial = obj.GetComponent<Tutorial>();

        PanelInterface.Instance.TutorialShow(tutorial);
        this.tutorialType = tutorial.Type;

        if (this.tutorialType == TutorialType.Stop)
        {
            track.SetEnabled(false);
        }
    }

    /// <summary>
    /// Returns true to freeze Update until a tap. The tap performs the step's action (turn spline,
    /// brake, or lane change to the right), hides the prompt and sets Active. Active lets Update
    /// run, but its tap handling stays blocked, because tutorialType is no longer None.
    /// </summary>
    private bool Tutorial()
    {
        if (tutorialType == TutorialType.None)
        {
            return false;
        }

        if (tutorialType == TutorialType.TurnLeft || tutorialType == TutorialType.TurnRight)
        {
            if (Input.GetMouseButtonDown(0))
            {
                this.SetSplineActive(true);

                PanelInterface.Instance.TutorialHide();
                tutorialType = TutorialType.Active;
            }
            else
            {
                return true;
            }
        }
        else if (tutorialType == TutorialType.Stop)
        {
            if (Input.GetMouseButtonDown(0))
            {
                rideAction = RideState.Slow;
                this.SetTrackEnd(track);
                track.SetEnabled(true);

                PanelInterface.Instance.TutorialHide();
                tutorialType = TutorialType.Active;
            }
            else
            {
                return true;
            }
        }
        else if (tutorialType == TutorialType.Highway)
        {
            if (Input.GetMouseButtonDown(0))
            {
                this.SetSplineActive(false);
                this.SetSplineDoubleSide(RideState.SideRight);

                PanelInterface.Instance.TutorialHide();
                tutorialType = TutorialType.Active;
            }
            else
            {
                return true;
            }
        }


        return false;
    }
}
