using System;
using System.Linq;
using System.Reflection;
using Physics;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class GuideTests
{
	const string UI = "UIRoot/UILayer/BattleUI(Clone)/";

	static Vector3 Hero => GuideManager.player.pet.transform.localPosition;

	// GuideManager.Setup never resets its step index: a fresh tutorial starts from INIT_UI only after this
	static void FreshTutorial()
	{
		typeof(GuideManager).GetField("_index", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
	}

	// A finger on the joystick: down, dragged each frame towards the target, up when done
	static void Steer(Session game, Func<Vector3> target, Func<bool> done, int frames = 900)
	{
		HRYJoyStick stick = game.Player.Find(UI + "Joystick").GetComponent<HRYJoyStick>();
		stick.OnPointerDown(new PointerEventData { position = new Vector2(200, 200) });
		for (int i = 0; i < frames && !done(); i++)
		{
			Vector3 d = (target() - Hero).normalized * 40;
			stick.OnDrag(new PointerEventData { position = new Vector2(200 + d.x, 200 + d.y) });
			game.Player.Tick(1);
		}
		stick.OnPointerUp(new PointerEventData());
		Assert.True(done(), "stuck at " + GuideManager.Step);
	}

	static void Press(Session game, string button, bool down)
	{
		EventTriggerHandler h = game.Player.Find(UI + button).GetComponent<EventTriggerHandler>();
		if (down) h.OnPointerDown(new PointerEventData()); else h.OnPointerUp(new PointerEventData());
	}

	static void Wait(Session game, GuideStep step, int frames)
	{
		for (int i = 0; i < frames && GuideManager.Step < step; i++) game.Player.Tick(1);
		game.Player.Tick(1);
		Assert.Equal(step, GuideManager.Step);
	}

	static Vector3 NearestFood()
	{
		return LayerManager.actorLayer.Cast<Transform>().Where(t => t.name == "food" && Vector3.Distance(t.localPosition, Hero) > 0.6f)
			.OrderBy(t => Vector3.Distance(t.localPosition, Hero)).First().localPosition;
	}

	[Fact]
	public void J58_tutorial_walks_from_welcome_to_finish_and_back_to_the_lobby()
	{
		using (Session game = new Session(LoginTests.Replies))
		{
			game.Until(() => game.Shows("guest7"));
			FreshTutorial();
			StageManager.Show(EnumStageType.GUIDE);
			game.Until(() => game.Shows("欢迎来到丛林世界"));
			game.Until(() => game.Shows("触摸摇杆，控制移动方向"), 90);
			Steer(game, () => Hero + new Vector3(0, 1), () => GuideManager.Step > GuideStep.MOVE, 20);
			Assert.True(game.Shows("真棒！吃红色圆形浆果可以进化哦!"));
			Wait(game, GuideStep.RED_FOOD, 200);
			Steer(game, NearestFood, () => GuideManager.Step > GuideStep.RED_FOOD);
			Assert.True(game.Shows("按住加速键可以加速，但同时会消耗水"));
			game.Player.Tick(1);
			Press(game, "SpeedUpBtn", true);
			Wait(game, GuideStep.EAT_WATER, 120);
			Press(game, "SpeedUpBtn", false);
			Assert.True(game.Shows("一不小心就干渴了，通过吃蓝色水滴来补水吧!"));
			Steer(game, NearestFood, () => GuideManager.Step > GuideStep.EAT_WATER);
			Wait(game, GuideStep.HIDE_IN_HOLE, 90);
			Vector3 hole = LayerManager.actorLayer.GetChild(LayerManager.actorLayer.childCount - 1).localPosition;
			Steer(game, () => hole, () => GuideManager.Step > GuideStep.HIDE_IN_HOLE);
			Wait(game, GuideStep.ATTACK_ANIMAL, 300);
			Func<Vector3> enemy = () => GuideManager.enemy.pet.transform.localPosition;
			Steer(game, enemy, () => GuideManager.Step > GuideStep.ATTACK_ANIMAL);
			Assert.True(game.Shows("吃掉动物也能获得经验，这下进化成小猪了！"));
			Wait(game, GuideStep.BE_ATTACK_BY_MONKEY, 300);
			Steer(game, enemy, () => GuideManager.Step > GuideStep.BE_ATTACK_BY_MONKEY);
			Assert.True(game.Shows("尾巴是高等生物的弱点"));
			float a = GuideManager.enemy.pet.NetAngle * Mathf.PI / 180;
			Vector3 facing = new Vector3(Mathf.Cos(a), Mathf.Sin(a));
			Vector3 side = enemy() + new Vector3(-facing.y, facing.x) * 1.2f, back = enemy() - facing * 1.2f;
			Steer(game, () => side, () => Vector3.Distance(Hero, side) < 0.2f);
			Steer(game, () => back, () => Vector3.Distance(Hero, back) < 0.2f);
			Steer(game, enemy, () => GuideManager.Step > GuideStep.ATTACK_MONKEY);
			Assert.True(game.Shows("现在升级成猴子啦！"));
			Wait(game, GuideStep.USE_SKILL, 500);
			Press(game, "SkillBtn", true);
			Wait(game, GuideStep.END_HORSE, 200);
			Assert.True(game.Shows("那只蠢蠢的斑马就滑倒了吧！"));
			Wait(game, GuideStep.TO_CSJ_OVER, 300);
			Assert.True(game.Shows("那我们选择刚刚使用过的丢香蕉皮技能吧~"));
			game.Player.Run("click " + UI + "SkillBtn2/Select1");
			Assert.True(game.Shows("现在你可以随意释放穿山甲的特性技能和辅助技能啦！"));
			game.Until(() => game.Shows("RankName \"青铜III\""), 700);
			Assert.Equal(GuideStep.FINISH, GuideManager.Step);
			Assert.False(game.Shows("BattleUI(Clone)"));
			Assert.Equal(1, PlayerPrefs.GetInt(LoginPanel.ALREADY_PLAYED));
		}
	}

	[Fact]
	public void J58_steps_run_in_the_listed_order_and_stop_at_over()
	{
		GuideManager.Setup();
		FreshTutorial();
		foreach (GuideStep step in Enum.GetValues(typeof(GuideStep)))
		{
			Assert.Equal(step, GuideManager.Step);
			GuideManager.Next();
		}
		Assert.Equal(GuideStep.OVER, GuideManager.Step);
	}

	// Overlapping circles are pushed apart along the line of centres until they touch, shared by inverse mass; a fixed circle never moves
	[Theory]
	[InlineData(false, 0.25f, 1.25f)]
	[InlineData(true, 0f, 1.5f)]
	public void J58_physics_pushes_overlapping_circles_apart(bool firstFixed, float firstX, float secondX)
	{
		CirclePhysBody a = new CirclePhysBody(0.5f, 0, 0.5f, firstFixed, 1, 0, 0);
		CirclePhysBody b = new CirclePhysBody(1f, 0, 0.5f, false, 1, 0, 0);
		if (firstFixed) { a.position = Vector2.zero; a.radius = 1; }
		APEngine.AddBody(a);
		APEngine.AddBody(b);
		APEngine.Step();
		APEngine.Clear();
		Assert.Equal(firstX, a.position.x, 3);
		Assert.Equal(secondX, b.position.x, 3);
	}
}
