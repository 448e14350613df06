using System;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Physics;
using UnityEngine;
using Xunit;

public class GuideTests
{
	const string UI = "UIRoot/UILayer/BattleUI(Clone)/", Stick = UI + "Joystick", Map = "UIRoot/ActorLayer";

	// where tree shows the first object drawn below PATH, or the one named NAME there
	static Vector3 At(Session game, string path, string name = "")
	{
		// Matches lines of the form "<indent><NAME>… @(x, y)". With an empty NAME this is the
		// first positioned line under PATH. If nothing matches, the groups are empty and
		// float.Parse throws.
		Match at = Regex.Match(game.Tree(path), "(?m)^ *" + Regex.Escape(name) + @"[^\n]* @\((\S+), (\S+)\)");
		// InvariantCulture keeps "1.5" parsing the same under any machine culture. z stays 0.
		return new Vector3(float.Parse(at.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(at.Groups[2].Value, CultureInfo.InvariantCulture));
	}

	// the hero is ball 9999, the other animal 888
	static Vector3 Hero(Session game) => At(game, Map + "/9999");

	// GuideManager.Setup never resets its step index: a fresh tutorial starts from INIT_UI only after this
	static void FreshTutorial()
	{
		typeof(GuideManager).GetField("_index", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
	}

	// A finger on the joystick pushed to its rim towards d, held until "release"
	static void Hold(Session game, Vector3 d)
	{
		// The offset is scaled to 50 and rounded to whole units, e.g. d = (3, 4) presses at 30,
		// 40. A zero d normalizes to zero and presses the centre.
		game.Player.Run("press " + Stick + " " + Math.Round(d.normalized.x * 50) + " " + Math.Round(d.normalized.y * 50));
	}

	// held for the frames it takes to cover the distance at 1.5/s
	static void Walk(Session game, Vector3 d, float distance)
	{
		Hold(game, d);
		// At 0.05 a frame, a distance of 2 takes 40 ticks. Math.Max keeps a tiny or zero distance
		// at one tick, so the press is never released at once.
		game.Player.Run("tick " + Math.Max(1, Math.Round(distance / 0.05f)));
		game.Player.Run("release " + Stick);
	}

	static void GoTo(Session game, Vector3 to)
	{
		Vector3 hero = Hero(game);
		// Direction and distance are taken once, from the hero's position now, with no correction
		// on the way.
		Walk(game, to - hero, Vector3.Distance(to, hero));
	}

	// ramming the animal, aimed at it anew every 10 frames, until the tip shows
	static void Ram(Session game, string tip, int frames)
	{
		// Stops at the first 10-frame slice after which the tip shows, or once FRAMES is used up.
		// Re-aiming each slice follows the animal as it moves.
		for (int i = 0; i < frames && !game.Shows(tip); i += 10)
		{
			Hold(game, At(game, Map + "/888") - Hero(game));
			game.Player.Run("tick 10");
		}
		// The stick is released even if the tip never showed. The caller's next Until is what
		// fails then.
		game.Player.Run("release " + Stick);
	}

	// Once round the bush or pond, 2 from its centre: its body stops the hero at 1.85 and the food lies at 1.7
	static void Round(Session game, string model)
	{
		// The hero starts at angle a around the centre, so it reaches the circle on the side it
		// already stands.
		Vector3 c = At(game, Map, model), hero = Hero(game);
		float a = Mathf.Atan2(hero.y - c.y, hero.x - c.x);
		GoTo(game, c + new Vector3(Mathf.Cos(a), Mathf.Sin(a)) * 2);
		for (int i = 0; i < 12; i++)
		{
			// Each leg is the chord of a 30° arc. Its heading is the tangent (a + 30i + 90°) plus
			// half the turn (15°), hence +105°. On radius 2 the chord is 2·2·sin 15° ≈ 1.035.
			float b = a + (i * 30 + 105) * Mathf.Deg2Rad;
			Walk(game, new Vector3(Mathf.Cos(b), Mathf.Sin(b)), 1.035f);
		}
	}

	[Fact]
	public void J58_tutorial_walks_from_welcome_to_finish_and_back_to_the_lobby()
	{
		using (Session game = new Session(LoginTests.Replies))
		{
			// The flag and the step index are both static, so both are set before the first frame
			// runs the guide. Another test may have left the index at OVER.
			MainEntry.Instance.IsGuide = true;
			FreshTutorial();
			game.Until(() => game.Shows("欢迎来到丛林世界"));
			game.Until(() => game.Shows("触摸摇杆，控制移动方向"), 90);
			// Pushes the stick straight up to the 50 rim and lets go.
			game.Player.Run("drag " + Stick + " 0 50");
			Assert.True(game.Shows("真棒！吃红色圆形浆果可以进化哦!"));
			game.Until(() => game.Shows("吃掉前方红色浆果，让兔子进化吧!"), 160);
			Round(game, "52(Clone)");
			game.Until(() => game.Shows("按住加速键可以加速，但同时会消耗水"), 150);
			game.Player.Run("press " + UI + "SpeedUpBtn");
			game.Until(() => game.Shows("一不小心就干渴了，通过吃蓝色水滴来补水吧!"), 60);
			game.Player.Run("release " + UI + "SpeedUpBtn");
			// the dash walks on after it ends: stop once it is over
			game.Player.Run("tick 15");
			// Dragging to 0 0 leaves the stick centred, which stops the hero.
			game.Player.Run("drag " + Stick + " 0 0");
			game.Player.Run("tick 15");
			Round(game, "53(Clone)");
			game.Until(() => game.Shows("前方有个地洞"), 70);
			GoTo(game, At(game, Map, "6(Clone)"));
			game.Until(() => game.Shows("注意，有动物来了"), 260);
			Ram(game, "吃掉动物也能获得经验，这下进化成小猪了！", 400);
			game.Until(() => game.Shows("快跑，红色边框代表能攻击你的高等级动作"), 100);
			game.Until(() => game.Shows("尾巴是高等生物的弱点"), 250);
			// the monkey bit from where it stands: round it to its tail and bite it from behind
			Vector3 facing = (Hero(game) - At(game, Map + "/888")).normalized, side = new Vector3(-facing.y, facing.x);
			Walk(game, side, 1.2f);
			Walk(game, Vector3.zero - facing, 2f);
			Walk(game, Vector3.zero - side, 1.2f);
			Walk(game, facing, 0.6f);
			game.Until(() => game.Shows("现在升级成猴子啦！"), 250);
			game.Until(() => game.Shows("点击特性技能，丢一支香蕉皮吧。"), 450);
			game.Player.Run("tick 1");
			game.Player.Run("click " + UI + "SkillBtn");
			game.Until(() => game.Shows("那只蠢蠢的斑马就滑倒了吧！"), 150);
			game.Until(() => game.Shows("那我们选择刚刚使用过的丢香蕉皮技能吧~"), 260);
			game.Player.Run("tick 1");
			game.Player.Run("click " + UI + "SkillBtn2/Select1");
			Assert.True(game.Shows("现在你可以随意释放穿山甲的特性技能和辅助技能啦！"));
			// The finish then sends the player back to the lobby, where the rank label appears.
			game.Until(() => game.Shows("RankName \"青铜III\""), 620);
			Assert.Equal(GuideStep.FINISH, GuideManager.Step);
			// The battle UI must be gone and the first-play flag stored once the guide is over.
			Assert.False(game.Shows("BattleUI(Clone)"));
			Assert.Equal(1, PlayerPrefs.GetInt(LoginPanel.ALREADY_PLAYED));
		}
	}

	[Fact]
	public void J58_steps_run_in_the_listed_order_and_stop_at_over()
	{
		// Setup leaves the index where it was, so it is reset afterwards.
		GuideManager.Setup();
		FreshTutorial();
		// Enum.GetValues yields the steps sorted by value. Next must therefore visit every value
		// in that order, OVER last.
		foreach (GuideStep step in Enum.GetValues(typeof(GuideStep)))
		{
			Assert.Equal(step, GuideManager.Step);
			GuideManager.Next();
		}
		// Next on OVER must stay at OVER.
		Assert.Equal(GuideStep.OVER, GuideManager.Step);
	}

	// Overlapping circles are pushed apart along the line of centres until they touch, shared by inverse mass; a fixed circle never moves
	[Theory]
	[InlineData(false, 0.25f, 1.25f)]
	[InlineData(true, 0f, 1.5f)]
	public void J58_physics_pushes_overlapping_circles_apart(bool firstFixed, float firstX, float secondX)
	{
		// Circles of radius 0.5 centred at x 0.5 and 1 overlap by 0.5. Equal masses move each 0.25
		// apart, to 0.25 and 1.25.
		CirclePhysBody a = new CirclePhysBody(0.5f, 0, 0.5f, firstFixed, 1, 0, 0);
		CirclePhysBody b = new CirclePhysBody(1f, 0, 0.5f, false, 1, 0, 0);
		// A fixed radius-1 circle at 0 overlaps the other by 0.5. The other takes the whole push,
		// to 1.5.
		if (firstFixed) { a.position = Vector2.zero; a.radius = 1; }
		APEngine.AddBody(a);
		APEngine.AddBody(b);
		APEngine.Step();
		// The engine's body list is static. Clearing it keeps these bodies out of other tests.
		APEngine.Clear();
		// Positions are compared to 3 decimal places.
		Assert.Equal(firstX, a.position.x, 3);
		Assert.Equal(secondX, b.position.x, 3);
	}
}
