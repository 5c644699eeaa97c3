/*
 * Moves a traffic vehicle along its track segment in step with the track's state. Init places it
 * behind the segment start and pops it in. Prepare and Begin set its speed as a share of the car's
 * target speed, and End shrinks it away. It moves along its own forward axis for as long as the
 * component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Vehicle : Item 
{
    /// <summary>
    /// Share of the car's target speed, set from outside before Prepare; a value of 0.8 makes the
    /// vehicle run at 80% once Begin arrives.
    /// </summary>
    private float speedCarPercent;

    //--------------------------------------------------------------------------

    public float SpeedCarPercent { set { this.speedCarPercent = value; } }

    //-------------------------------------------------------------------------

    protected override void Update()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }

    public override void Set(Car car, TrackState state, Transform track)
    {
        switch (state)
        {
            case TrackState.Init:
                enabled = true;
                this.speed = 0.0f;
                transform.position = transform.parent.position;
                // Translate works in local space, so this moves the vehicle back along its own
                // facing by 30% of the End marker's depth; an End at z 20 puts it 6 units back.
                transform.Translate(Vector3.back * track.Find("End").localPosition.z * 0.3f);

                CoroutineManager.Start(Show());
                break;

            case TrackState.Prepare:
                // Half speed while preparing: a target of 10 with a share of 0.8 gives 4, then 8
                // at Begin.
                this.speed = car.SpeedTargetFinal * this.speedCarPercent * 0.5f;
                break;

            case TrackState.Begin:
                this.speed = car.SpeedTargetFinal * this.speedCarPercent;
                break;

            case TrackState.End:
                CoroutineManager.Start(Hide());
                break;
        }
    }

    //--------------------------------------------------------------------------

    private IEnumerator Show()
    {
        float scale = 0.0f;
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

        yield return null;
    }

    public override void StopAndHide()
    {
        // Skips vehicles that are already hidden or in the middle of hiding.
        if (enabled && !this.hiding)
        {
            CoroutineManager.Start(Hide());
        }
    }
}
