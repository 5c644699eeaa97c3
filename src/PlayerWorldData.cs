/*
 * Holds one world's progress for the player: which levels are flagged, tries per level, the last
 * reached level, score totals and the set of owned car codes, plus formatted statistics strings.
 * Its arrays are sized from the world's road count in Parameters. Save and Load move all of it,
 * with the world's Unlocked and ShowedAds values, through a Data group named "World" plus the
 * type. Save must run while a Data save buffer is being built, and Load after Data has loaded a
 * file.
 */
using System.Collections.Generic;
using UnityEngine;

//--------------------------------------------------------------
public class PlayerWorldData
//--------------------------------------------------------------
{
	public WorldType Type;

	public bool[] Levels;
	public int[] Tries;

	public int Last;

	int score = 0;
	int distance = 0;
	int points = 0;

	WorldData worldData;
	List<string> cars = new List<string>();

	public PlayerWorldData(WorldType type)
	{
		Type = type;

		// Needs a world asset for this type; its road count fixes the length of Levels and Tries
		// for the object's lifetime.
		worldData = Parameters.GetWorld(type);

		Levels = new bool[worldData.Roads.Count];
		Tries = new int[worldData.Roads.Count];

		// The default car is present from the start, so GetCar has something to pick before any
		// load.
		cars.Add(CarData.GetDefault(Type).Code);

		LastPlayedLevel = 0;
	}

	public int Score { get { return score; } set { score = value; } }
	public int Distance { get { return distance; } set { distance = value; } }
	public int Points { get { return points; } set { points = value; } }

	public WorldData WorldData { get { return worldData; } }

	public int LastPlayedLevel { get; set; }

	// STATISTICS
	public int LevelsPremium
	{
		get
		{
			int count = 0;
			for (int i = 0; i < Levels.Length; i++)
			{
				if (Levels[i])
					count++;
			}
			return count;
		}
	}

	public string StatisticsLevels
	{
		get
		{
			// Shows Last+1 levels reached only while the world is unlocked, otherwise 0. Example:
			// Last 4 of 20 roads gives "5 / 20"; a finished world, Last 20, gives "20 / 20".
			return string.Format("{0} / {1}", ValueFormatter.FormatInt(worldData.Unlocked ? Mathf.Min(Last + 1, Levels.Length) : 0), Levels.Length);
		}
	}

	public string StatisticsLevelsPremium
	{
		get
		{
			return ValueFormatter.FormatInt(LevelsPremium);
		}
	}

	public string StatisticsScore
	{
		get
		{
			return ValueFormatter.FormatInt(Score);
		}
	}

	public string StatisticsDistance
	{
		get
		{
			return ValueFormatter.FormatInt(Distance);
		}
	}

	public string StatisticsPoints
	{
		get
		{
			return ValueFormatter.FormatInt(Points);
		}
	}

	public void Save()
	{
		// The entry names written here must match the ones Load reads back; bools are written as
		// "1" or "0".
		Data.AddGroup("World" + Type.ToString());
		Data.AddData("Last", Last);
		Data.AddDataArray("Levels", Levels);
		Data.AddDataArray("Tries", Tries);
		Data.AddDataArray("Cars", cars);

		Data.AddData("Score", score);
		Data.AddData("Distance", distance);
		Data.AddData("Points", points);

		Data.AddData("Unlocked", worldData.Unlocked);
		Data.AddData("ShowedAds", worldData.ShowedAds);
	}

	public void Load()
	{
		// When the group is absent, every field keeps its constructor value. The arrays keep their
		// constructor length, so extra saved values are ignored and missing ones read as false or
		// 0.
		if (Data.SetGroup("World" + Type.ToString()))
		{
			cars.Clear();

			Data.Get("Last", out Last);
			Data.GetValues("Levels", Levels);
			Data.GetValues("Tries", Tries);
			Data.GetValues("Cars", cars);

			Data.Get("Score", out score);
			Data.Get("Distance", out distance);
			Data.Get("Points", out points);

			worldData.Unlocked = Data.GetBool("Unlocked");
			worldData.ShowedAds = Data.GetInt("ShowedAds");
		}

		// Ensures at least one car, including when the saved Cars entry was absent.
		if (cars.Count == 0)
			cars.Add(CarData.GetDefault(Type).Code);

		// The loaded last level becomes the starting value of LastPlayedLevel.
		LastPlayedLevel = Last;
	}

	//--------------------------------------------------------------
	// METHODS
	public void AddCar(string car)
	{
		// Keeps each car code at most once.
		if (cars.IndexOf(car) == -1)
			cars.Add(car);
	}

	public void RemoveCar(string car)
	{
		cars.Remove(car);
	}

	public bool ExistCar(string car)
	{
		return cars.IndexOf(car) != -1 ? true : false;
	}

	public CarData GetCar()
	{
		// Picks a random owned car; the default-car fallback covers a list emptied by RemoveCar.
		if (cars.Count > 0)
			return CarData.Get(cars[Random.Range(0, cars.Count)]);

		return CarData.Get(CarData.GetDefault(Type).Code);
	}
}
