/*
 * Represents one track segment in a doubly linked chain, holding its collectible slot items, a
 * trigger group and an optional sign. Init looks up the child objects, counts point collectibles
 * and switches the triggers off. SetTriggers then moves the active triggers along the chain as
 * play advances. Clear must run before a repeated Init, since Init appends to the item list and
 * the point count.
 */
using System.Collections.Generic;
using UnityEngine;

public class Track : MonoBehaviour
{
    public Track            Next;
    public Track            Prev;

    private Transform       triggers;
    private int             points;
    private Material        sign;
    private float           signAlpha;
    private BoxCollider     pointTrigger;
    private List<Item>      items = new List<Item>();
    private List<GameObject> pool = new List<GameObject>();

    public GameObject       Ride { get; private set; }
    public int              Points               { get { return points;                                              }}
    public List<GameObject> Pool                 { get { return pool;                                                }}

    public void Clear()                          { points = 0; items.Clear(); pool.Clear();                                           }

    public void Init()
    {
        // Name lookups happen once, but if no Triggers child exists, triggers stays null and they
        // repeat on each Init.
        if (triggers == null)
        {
            triggers = transform.Find("Triggers");
            if (triggers != null)
            {
                triggers.gameObject.SetActive(false);

                foreach (Transform t in triggers) if (t.name.IndexOf("Ride") != -1) Ride = t.gameObject;
            }

            foreach (Transform t in transform) if (t.name == "Sign" && t.childCount == 1) sign = t.GetChild(0).GetComponent<Renderer>().material; 
        }

        foreach (Transform p in transform) if (p.name.IndexOf("Slot") != -1 && p.childCount > 0)
        {
            Transform     item    = p.GetChild(0);
            Item          it      = item.GetComponent<Item>();
            if (it != null) { it.Init(); items.Add(it); }

            if (item.tag == "Collect" && item.name.IndexOf("Point") != -1)
            {
                points++;
                // With several point items, the collider of the last one found is kept.
                pointTrigger = item.GetComponent<BoxCollider>();
            }
        }
        
        if (sign != null) SetSignColor(0.1f);
		
        SetActive(false);
    }

    public void   SetNext(Track track)            { Next = track; track.Prev = this;                                   }

    public void   SetTriggers()
    {
        // Switching off the segment two behind and switching on the one ahead moves the window of
        // active triggers forward by one segment.
        if (Prev != null && Prev.Prev != null) Prev.Prev.SetActive(false);
        if (Next != null) Next.SetActive(true);
    }

    public void   SetSigns()                      { if (sign != null) CoroutineManager.Start(UpdateSign());                           }

    private void  SetSignColor(float alpha)       { signAlpha = alpha; sign.SetColor("_Color", new Color(1f, 1f, 1f, signAlpha));     }
    
    private System.Collections.IEnumerator UpdateSign()
    {
        // Raises alpha by 0.05 about every 0.01 s, going from 0.1 to 1 in roughly eighteen steps.
        // While the triggers are off, each pass resets it to 0.1, so the fade finishes only once
        // they are active.
        while (signAlpha < 1f)
        {
            if (triggers != null && !triggers.gameObject.activeSelf) { SetSignColor(0.1f); yield return null; }
            SetSignColor(signAlpha + 0.05f);
            yield return new WaitForSeconds(0.01f);
        }
        
        SetSignColor(1f);
        yield return null;
    }

    public void   Set(Car car, TrackState state, Transform track)
    {
		foreach (Item i in items) i.Set(car, state, track);
	}

    public void   SetEnabled(bool value)          { foreach (Item i in items) i.SetEnabled(value);                                     }
    /// <summary>
    /// Also enables the point collectible's collider, which Init switched off.
    /// </summary>
    public void   SetActive(bool value)           { if (triggers    != null) triggers.gameObject.SetActive(value);
                                                    if (pointTrigger != null) pointTrigger.enabled = value;                            }
    public void   StopAndHide()                   { foreach (Item i in items) i.StopAndHide();                                         }
}
