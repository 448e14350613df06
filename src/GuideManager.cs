/*
 * Runs a tutorial as a fixed order of steps shared by registered guide modules. Setup must run
 * first, because it creates the module list and the step order. Add registers modules, and Update
 * ticks each module and then GuideInputManager. Next moves the step index and then calls every
 * module, so each one reads the new Step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuideManager
{
	private static List<IGuideModule> list = null;

	private static List<GuideStep> stepList = null;

	private static GuideStep _step;
	private static int _index;

	private static GuidePlayer _role;
	private static GuideEnemy _enemy;

	public static void Setup()
	{

		list = new List<IGuideModule>();

		stepList = new List<GuideStep>();
		stepList.Add(GuideStep.INIT_UI);
		stepList.Add(GuideStep.WELCOME);
		stepList.Add(GuideStep.MOVE);
		stepList.Add(GuideStep.FINISH_MOVE);
		stepList.Add(GuideStep.RED_FOOD ) ;
		stepList.Add(GuideStep.SHOW_SPEED_BTN);
		stepList.Add(GuideStep.EAT_WATER ) ;
		stepList.Add(GuideStep.HIDE_IN_HOLE);
		stepList.Add(GuideStep.FINISH_HID_IN_HOLE);
		stepList.Add(GuideStep.ATTACK_ANIMAL);
		stepList.Add(GuideStep.TO_PIG);
		stepList.Add(GuideStep.BE_ATTACK_BY_MONKEY);
		stepList.Add(GuideStep.ATTACK_MONKEY);
		stepList.Add(GuideStep.TO_MONKEY);
		stepList.Add(GuideStep.DES_SKILL);
		stepList.Add(GuideStep.USE_SKILL);
		stepList.Add(GuideStep.SHOW_BANANER);
		stepList.Add(GuideStep.SHOW_HORSE);
		stepList.Add(GuideStep.END_HORSE);
		stepList.Add(GuideStep.DES_SUPPORT_SKILL);
		stepList.Add(GuideStep.TO_CSJ);
		stepList.Add(GuideStep.TO_CSJ_OVER);
		stepList.Add(GuideStep.SELECT_SUPPORT_SKILL_OVER);
		stepList.Add(GuideStep.FINISH);
		stepList.Add(GuideStep.OVER);

	}
	
	public static void Clear()
	{
		foreach (IGuideModule m in list)
		{
			m.Dispose();
		}
		// Clear leaves list null, so Setup must run again before Add, Init, Update, Next or
		// Destroy.
		list = null;
		_role = null;
	}

	public static void Init()
	{
		
		foreach (IGuideModule m in list)
		{
			m.Init();
		}
		
	}
	
	public static void Add(IGuideModule m)
	{
		list.Add(m);
	}
	
	public static void Destroy()
	{
		foreach (IGuideModule m in list)
		{
			m.Dispose();
		}
		// Unlike Clear, Destroy keeps an empty list, so modules can be added again without calling
		// Setup.
		list.Clear();
	}
	
	public static void Update()
	{
		
		foreach (IGuideModule m in list)
		{
			m.Update();
		}
		
		GuideInputManager.Update();
	}
	
	public static GuidePlayer player { get { return _role; } set { _role = value; } }
	public static GuideEnemy enemy { get { return _enemy; }  set { _enemy = value; } }

	public static GuideStep Step
	{
		get {
			return stepList[_index];
		}
	}

	public static void Check()
	{
	}

	public static void Next()
	{
		// The index stops at the last entry, OVER, so later calls keep Step at OVER but still call
		// Next on every module.
		_index++;
		if (_index >= stepList.Count)
		{
			_index = stepList.Count - 1;
		}
		foreach (IGuideModule m in list)
		{
			m.Next();
		}
	}

	/// <summary>
	/// Returns an offset from the pet toward the inside of the stage. x is +3 unless the pet is
	/// within 8 of the right edge, in which case it is -3; the left edge is not checked. y is -3
	/// near the top, +3 below 8 and 0 otherwise. For example, on a stage larger than 12, a pet at x
	/// = STAGE_SIZE - 5, y = 4 gets (-3, 3, 0).
	/// </summary>
	public static Vector3 GetNearPos()
	{
		Vector3 nearPos = GuideManager.player.pet.transform.localPosition;
		float tx;
		
		
		if ( nearPos.x < GuideSatge.STAGE_SIZE - 8 )
		{
			tx = 3;
		}
		else
		{
			tx = -3;
		}
		
		float ty;
		
		if ( nearPos.y > GuideSatge.STAGE_SIZE - 8 )
		{
			ty = -3;
		}
		else if( nearPos.y < 8 )
		{
			ty = 3;
		}
		else
		{
			ty = 0;
		}
		
		return new Vector3(tx, ty, 0f);
	}

}
