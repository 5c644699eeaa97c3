/*
 * Animates a figure that crosses the road as an obstacle, driven by the track's state changes
 * through Set. Prepare pops it in with a looping crossing sound chosen by the current world. Begin
 * and End give it a walking speed that is a fraction of the car's target speed. Update moves it
 * until it reaches the far side of its crossing, where Hide shrinks it away, disables it and stops
 * the sound. StopAndHide cuts this short from outside and cancels the pop-in first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Human : Item 
{
    /// <summary>
    /// Handle of the running Show coroutine, kept so that StopAndHide can cancel it before Hide
    /// starts.
    /// </summary>
    private Coroutine coroutine;

    private CrossingSideType side;
    private Transform end;
    private AudioSource source;

    //--------------------------------------------------------------------------

    public override void Init()
    {
        base.Init();

        this.coroutine = null;
    }

    protected override void Update()
    {
        if (speed > 0.0f)
        {
            transform.Translate(Vector3.forward * speed * Time.deltaTime);

            // Right-side walkers start at the parent and stop at End's local z; left-side walkers
            // start at End and stop at local z 0.
            if (this.side == CrossingSideType.Right && transform.localPosition.z >= end.localPosition.z)
            {
                // Hide zeroes speed, which halts movement and keeps this branch from firing again
                // once Hide has run.
                CoroutineManager.Start(Hide());
            }
            else if (this.side == CrossingSideType.Left && transform.localPosition.z <= 0.0f)
            {
                CoroutineManager.Start(Hide());
            }
        }
    }

    public void SetSide(CrossingSideType s)
    {
        this.side = s;
        // End is looked up as a child of this figure's parent; left-side figures take its position
        // and rotation, so they walk back toward the parent.
        this.end = transform.parent.Find("End");

        transform.localPosition = Vector3.zero;
        transform.position = this.side == CrossingSideType.Right ? transform.parent.position : this.end.position;
        transform.rotation = this.side == CrossingSideType.Right ? transform.parent.rotation : this.end.rotation;
    }

    //--------------------------------------------------------------------------

    public override void Set(Car car, TrackState state, Transform track)
    {
        switch (state)
        {
            case TrackState.Prepare:
                enabled = true;
                this.speed = 0.0f;
                this.coroutine = CoroutineManager.Start(Show());
                break;

            case TrackState.Begin:
                // For example, a target speed of 10 gives a walk of 3, which rises to 5 at End.
                this.speed = car.SpeedTargetFinal * 0.3f;
                enabled = true;
                break;

            case TrackState.End:
                this.speed = car.SpeedTargetFinal * 0.5f;
                break;
        }
    }

    public override void SetEnabled(bool value)
    {
        enabled = value;
    }

    //--------------------------------------------------------------------------

    private IEnumerator Show()
    {
        switch (Game.WorldData.Type)
        {
            case WorldType.CityRoad:
                this.source = AudioManager.PlaySoundLoop(Parameters.Audio.CrossingCity);
                break;

            case WorldType.OffRoad:
                this.source = AudioManager.PlaySoundLoop(Parameters.Audio.CrossingOffRoad);
                break;

            case WorldType.BabyRoad:
                this.source = AudioManager.PlaySoundLoop(Parameters.Audio.CrossingBabyRoad);
                break;
        }


        float scale = 0.0f;
        // Grows at 4 units per second to 1.2 times the base scale, then shrinks back; with a base
        // scale of 1 that is about 0.3 s up and 0.05 s down.
        while (scale < this.scaleBase * 1.2f)
        {
            scale += Time.deltaTime * 4.0f;
            transform.localScale = new Vector3(scale, scale, scale);
            yield return new WaitForEndOfFrame();
        }

        while (scale > this.scaleBase)
        {            
            scale -= Time.deltaTime * 4.0f;
            transform.localScale = new Vector3(scale, scale, scale);
            yield return new WaitForEndOfFrame();
        }

        // Snaps exactly to the base scale, because the last step can undershoot it.
        transform.localScale = new Vector3(this.scaleBase, this.scaleBase, this.scaleBase);
        yield return null;
    }

    private IEnumerator Hide()
    {
        this.hiding = true;

        this.speed = 0.0f;

        float scale = this.scaleBase;
        while (scale > 0.0f)
        {
            scale -= Time.deltaTime * 4.0f;
            if (scale < 0.0f)
            {
                scale = 0.0f;
            }
            transform.localScale = new Vector3(scale, scale, scale);
            yield return new WaitForEndOfFrame();
        }

        transform.localScale = Vector3.zero;
        this.enabled = false;
        this.hiding = false;

        // Stops the loop that Show started for this figure.
        AudioManager.StopSoundLoop(this.source);

        yield return null;
    }

    public override void StopAndHide()
    {
        // Skips figures that are already hidden or mid-hide, so only one Hide runs at a time.
        if (this.enabled && !this.hiding)
        {
            if (this.coroutine != null)
            {
                CoroutineManager.Stop(this.coroutine);
            }
            
            CoroutineManager.Start(Hide());
        }
    }
}
