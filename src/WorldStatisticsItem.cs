/*
 * Statistics row for one world. Set(data) stores the world data and the player's record and fills
 * in the name and icons; the parameterless Set then copies the record's ready-made statistics
 * strings into the labels and must follow Set(data).
 */
#region Using
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
#endregion

public class WorldStatisticsItem : MonoBehaviour
{
	#region Variables

	[Serializable()]
	public class UIItems
	{
		public Image Icon = null;

		public TextMeshProUGUI Name = null;

		public TextMeshProUGUI Levels = null;
		public TextMeshProUGUI LevelsCollected = null;

		public TextMeshProUGUI Score = null;
		public TextMeshProUGUI Distance = null;
		public TextMeshProUGUI Points = null;
		public Image PointsIcon = null;
	}
	public UIItems References = null;

	private WorldData worldData = null;
	private PlayerWorldData playerWorldData = null;

	#endregion

	#region Methods

	public void Set(WorldData data)
	{
		worldData = data;
		playerWorldData = Game.Player.GetWorld(worldData.Type);

		References.Name.text = Localization.Get(worldData.TranslateName);

		References.Icon.sprite = worldData.MenuIcon;
		References.PointsIcon.sprite = worldData.PointsIcon;
		// Only the points icon takes its sprite's native size; the world icon keeps the size set
		// in its layout.
		References.PointsIcon.SetNativeSize();
	}

	/// <summary>
	/// Can be called again to refresh the row, because it rereads the player record stored by
	/// Set(data).
	/// </summary>
	public void Set()
	{
		References.Levels.text = playerWorldData.StatisticsLevels;
		References.LevelsCollected.text = playerWorldData.StatisticsLevelsPremium;

		References.Score.text = playerWorldData.StatisticsScore;
		References.Distance.text = playerWorldData.StatisticsDistance;
		References.Points.text = playerWorldData.StatisticsPoints;
	}

	#endregion
}
