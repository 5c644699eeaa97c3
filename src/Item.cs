/*
 * Base class for road objects that scale in and out: it records the object's starting scale in
 * Awake, and Init resets the object to zero scale and disabled until a subclass's Set enables it
 * again.
 */
using UnityEngine;

public class Item : MonoBehaviour 
{
    protected float scaleBase;
    protected float speed;
    protected bool hiding;

    //--------------------------------------------------------------------------

    private void Awake()
    {
        this.scaleBase = transform.localScale.x;
    }

    protected virtual void Update()
    {
    }

    public virtual void Init()
    {
        StopAllCoroutines();

        transform.localScale = Vector3.zero;
        enabled = false;
    }

    public virtual void Set(Car car, TrackState state, Transform track)
    {
    }

    public virtual void SetEnabled(bool value)
    {
    }

    public virtual void StopAndHide()
    {
    }
}
