/*
 * Menu entry for one world, showing either the player's progress or what is needed to unlock the
 * world. Set(data) binds the static world data and looks up the player's record for that world;
 * the parameterless Set then refreshes what is shown and needs the data from Set(data) first.
 */
#region Using
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
#endregion

public class WorldItem : MonoBehaviour
{
	#region Variables

	[Serializable()]
	public class UIItems
	{
		public Image Icon = null;

		public TextMeshProUGUI Name = null;

		public Image Progress = null;
		public TextMeshProUGUI Info = null;
		public Image Item = null;

		[Space()]
		public RectTransform InfoGroup = null;
		public RectTransform UnlockGroup = null;

		[Space()]
		public TextMeshProUGUI UnlockText = null;
		public TextMeshProUGUI UnlockAdsText = null;
		public TextMeshProUGUI UnlockLevelText = null;
	}
	public UIItems References = null;

	public WorldData WorldData
	{
		get
		{
			return worldData;
		}
	}
	private WorldData worldData = null;

	/// <summary>
	/// The player's per-world record, fetched in Set(data) and used by Set() for the last level
	/// reached.
	/// </summary>
	public PlayerWorldData PlayerWorldData
	{
		get;
		private set;
	}

	public int ItemsIndex
	{
		get;
		set;
	}

	#endregion

	#region Methods

	public void Set(WorldData data)
	{
		worldData = data;

		 References.Name.text = Localization.Get(worldData.TranslateName);
		 References.UnlockText.text = Localization.Get(TranslateState.WorldUnlock);

		 References.Icon.sprite = worldData.MenuIcon;

		ItemsIndex = 0;

		 PlayerWorldData = Game.Player.GetWorld(worldData.Type);
	}

	/// <summary>
	/// Shows one of two groups: the progress group when the world is unlocked, otherwise the unlock
	/// requirements.
	/// </summary>
	public void Set()
	{
		if (worldData.Unlocked == true)
		{
			References.InfoGroup.gameObject.SetActive(true);
			References.UnlockGroup.gameObject.SetActive(false);

			// Next level, capped at the number of roads. For example, Last 4 with 10 roads gives
			// 5, shown as "5/10" with fill 0.5; Last 10 gives 10, shown as "10/10" with fill 1.
			int levelIndex = (PlayerWorldData.Last + 1 > worldData.Roads.Count) ? (worldData.Roads.Count) : (PlayerWorldData.Last + 1);

			References.Info.text = string.Format(Localization.Get(TranslateState.Progress), levelIndex, worldData.Roads.Count);
			References.Progress.fillAmount = levelIndex / (float)worldData.Roads.Count;

			// The finish color is used only when Last equals the road count exactly; otherwise the
			// color is white.
			References.Item.color = (PlayerWorldData.Last == worldData.Roads.Count) ? (Parameters.UI.FinishWorld) : (Color.white);
		}
		else
		{
			References.InfoGroup.gameObject.SetActive(false);
			References.UnlockGroup.gameObject.SetActive(true);

			References.UnlockAdsText.text = worldData.AdsInfo;
			References.UnlockLevelText.text = worldData.LevelInfo;
		}
	}

	private void LevelClicked(int index)
	{
		CanvasUI.GetPanel<PanelLevels>().StartLevelClicked(index);
	}

	#endregion
}
