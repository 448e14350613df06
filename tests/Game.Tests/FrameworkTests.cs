/*
 * Checks config loading and one panel's open and close cycle on the simulated player loop.
 * LoadConfigs resets the loop, starts ConfigManager and advances frames until its COMPLETE event
 * fires. Both tests call it first, so the config tables and RulesConfig text they check are
 * already loaded.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FrameworkTests
{
	/// <summary>
	/// Gives the config load at most 30 frames. The listener is removed before the assert, so a
	/// failed load does not leave it attached for the next test.
	/// </summary>
	static void LoadConfigs()
	{
		PlayerLoop.Reset();
		bool complete = false;
		Action<BaseEvent> onComplete = evt => complete = true;
		ConfigManager.AddEventListener(BaseEvent.COMPLETE, onComplete);
		ConfigManager.Setup();
		for (int i = 0; i < 30 && !complete; i++)
		{
			PlayerLoop.Frame();
		}
		ConfigManager.RemoveEventListener(BaseEvent.COMPLETE, onComplete);
		Assert.True(complete);
	}

	[Fact]
	public void Config_setup_loads_the_shipped_files_and_fires_complete()
	{
		LoadConfigs();

		// These values come from the shipped config files. A change to those files breaks this
		// test, not the loader.
		MapUnlockDef sea = MapUnlockConfig.GetMapUnlockDef((int)MapSelectorType.SEA);
		Assert.Equal(new[] { 1003 }, sea.unlockConditonList);
		Assert.StartsWith("丛林地图", sea.lockTips);
		RankStarDef silver = ConfigManager.GetRankConf(6);
		Assert.Equal("白银V", silver.name);
		Assert.Contains("小蘑菇x", silver.GetRewardString());
		ShopItemDef ticket = ShopItemConfig.GetDef(190001);
		Assert.Equal(2001, ticket.cost_money_id);
		Assert.Equal(30, ticket.cost_money_num);
	}

	[Fact]
	public void A_panel_opens_from_its_prefab_shows_its_text_and_closes()
	{
		LoadConfigs();

		ModuleManager.Show(ModuleType.RULESOFJIANGUO_PANEL);
		// A frame runs between Show and the checks, and again after the close click, so the module
		// manager can create or destroy the prefab instance before IsShow and GameObject.Find look
		// for it.
		PlayerLoop.Frame();
		Assert.True(ModuleManager.IsShow(ModuleType.RULESOFJIANGUO_PANEL));
		GameObject panel = GameObject.Find("UIRoot/UILayer/RulesOfGetJiangGuoPanel(Clone)");
		Assert.Equal(RulesConfig.get("rule_of_cherry"), panel.transform.Find("bg/rule/details").GetComponent<Text>().text);

		panel.transform.Find("CloseBtn").GetComponent<Button>().onClick.Invoke();
		PlayerLoop.Frame();
		Assert.False(ModuleManager.IsShow(ModuleType.RULESOFJIANGUO_PANEL));
		Assert.Null(GameObject.Find("UIRoot/UILayer/RulesOfGetJiangGuoPanel(Clone)"));
	}
}
