/*
 * Serializable description of one car in Parameters.Cars, with unlock and ad-watch progress saved
 * under the group "Car"+Code. A default car counts as unlocked whenever its world is unlocked,
 * even if its own flag is false. Lookups by code or by world fall back to the first entry of
 * Parameters.Cars.
 */
using System;
using UnityEngine;

[Serializable]
public class CarData
{
    public string Code;
    public GameObject Prefab;
    public Sprite Icon;

    public int Ads;

    public int Level;
    public WorldType World;

    public bool Default;

    private bool unlocked;
    public bool Unlocked
    {
        get
        {
            if (unlocked)
                return unlocked;

            return Default ? WorldData.Get(World).Unlocked : false;
        }
        set
        {
            unlocked = value;
        }
    }

    public string AdsInfo
    {
        get
        {
            return String.Format("{0}/{1}", showedAds, Ads);
        }
    }

    private int showedAds;

    public int ShowedAds
    {
        get
        {
            return showedAds;
        }
        set
        {
            showedAds = value;
        }
    }

    public string LevelInfo
    {
        get
        {
            // Shows the last reached world level plus one over the required Level; a last level of
            // 4 with Level 10 gives "5/10".
            return String.Format("{0}/{1}", Game.Player.GetWorldLast(World) + 1, Level);
        }
    }

    public string WorldLevelInfo
    {
        get
        {
            return String.Format("{0}: {1}/{2}", Localization.Get(WorldData.Get(World).TranslateName), Game.Player.GetWorldLast(World) + 1, Level);
        }
    }

    public void Save()
    {
        Data.AddGroup("Car" + Code);
        Data.AddData("Unlocked", unlocked);
        Data.AddData("ShowedAds", showedAds);
    }

    public void Load()
    {
        // Reads only when a saved group exists, otherwise the fields keep their current values.
        if (Data.SetGroup("Car" + Code))
        {
            Data.Get("Unlocked", out unlocked);
            Data.Get("ShowedAds", out showedAds);
        }
    }

    public static CarData GetDefault(WorldType world)
    {
        foreach (var item in Parameters.Cars)
        {
            if (item.World == world && item.Default)
            {
                return item;
            }
        }

        return Parameters.Cars[0];
    }

    public static CarData Get(string code)
    {
        foreach (var item in Parameters.Cars)
        {
            if (item.Code == code)
            {
                return item;
            }
        }

        return Parameters.Cars[0];
    }
}
