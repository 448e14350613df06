/*
 * Controls the tutorial hero. The constructor seeds BattleModel.MyInfo, creates the hero at (3, 6)
 * with a physics circle, and registers itself as GuideManager.player. Update runs the speed-up
 * timing each frame and syncs the circle and the hero. Next shows the tip for each step, and some
 * steps schedule the following Next on a timer. Event methods called from outside change MyInfo,
 * transform the hero and advance the guide.
 */
using Physics;
using UnityEngine;

public class GuidePlayer : IGuideModule
{
    private GuideHero player;
    /// <summary>
    /// Last direction before Stop, reused so a dash from standstill still moves.
    /// </summary>
    private Vector3 oldDir;
    private Vector3 _dir;
    public Vector3 Direction { get { return _dir; } }
    /// <summary>
    /// Spawn point; it matches the circle created in the constructor.
    /// </summary>
    private Vector3 pos = new Vector3(3, 6);

    /// <summary>
    /// Facing in degrees, set by Move and sent to the hero every frame.
    /// </summary>
    public float angle;

    private bool isPressSpeedUp;
    private float cdStart;
    private bool isCD;

    private bool isSpeedUp;
    private float speedUpStart;

    private CirclePhysBody circle;

    /// <summary>
    /// Dash multiplier: 3 during SHOW_SPEED_BTN and 2 from EAT_WATER on.
    /// </summary>
    private float orSpeedScale = 2f;

    private uint eatCount = 0;

    public GuidePlayer()
    {
        usercmd.MsgPlayer info = new usercmd.MsgPlayer();
        info.ballId = 9999;
        info.animalid = 1;
        info.curexp = 45;
        info.water = 55;
        SingletonBase<BattleModel>.Instance.MyInfo = info;

        PetInfo petInfo = new PetInfo();
        petInfo.id = 9999;
        petInfo.animalid = 1;
        petInfo.name = "^_^";
        petInfo.bornPos = pos;
        player = PetManager.CreateGuideHero(petInfo);
        GuideManager.player = this;

        circle = new CirclePhysBody(3, 6, 0.35f, false, 1f, 0.3f, 0f);
        APEngine.AddBody(circle);
    }

    public GuideHero pet
    {
        get { return player; }
    }

    public void Init()
    {
    }

    public void Update()
    {
        float scale = 1;
        // The cooldown runs 1.8 seconds from the start of a dash; while the button is held, a new
        // dash starts each time it ends.
        if (isCD && Time.realtimeSinceStartup - cdStart > 1.8f)
        {
            isCD = false;
        }
        if (isPressSpeedUp && !isCD)
        {
            isCD = true;
            cdStart = Time.realtimeSinceStartup;
            isSpeedUp = true;
            speedUpStart = Time.realtimeSinceStartup;
            // Relies on enum order; water is only spent up to SHOW_SPEED_BTN, and only while above
            // 45, so the constructor's 55 stops at 45.
            if ((int)GuideManager.Step <= (int)GuideStep.SHOW_SPEED_BTN)
            {
                if (SingletonBase<BattleModel>.Instance.MyInfo.water > 45)
                {
                    SingletonBase<BattleModel>.Instance.MyInfo.water -= 5;
                }
            }
        }
        if (isSpeedUp)
        {
            // A dash lasts 0.4 seconds at orSpeedScale times normal speed.
            if (Time.realtimeSinceStartup - speedUpStart < 0.4f)
            {
                if (_dir == Vector3.zero)
                {
                    _dir = oldDir;
                }
                scale = orSpeedScale;
            }
            else
            {
                isSpeedUp = false;
                scale = 1;
            }
        }
        // Base speed is 1.5 units per second along _dir.
        Vector3 v = 1.5f * scale * Time.deltaTime * _dir;
        circle.velocity = v;
        player.SetNetMovePos(new Vector3(circle.position.x, circle.position.y), angle);

        // Starting from 55, the second dash drops water to 45, which ends SHOW_SPEED_BTN.
        if (SingletonBase<BattleModel>.Instance.MyInfo.water < 50 && GuideManager.Step == GuideStep.SHOW_SPEED_BTN)
        {
            GuideManager.Next();
        }
    }

    public void Dispose()
    {
        if (player != null)
        {
            player.Dispose();
        }
        // Cancels a pending EateWaterTip so it cannot show a tip or advance the guide after
        // disposal.
        SetTimeout.Clear(EateWaterTip);
    }

    public void Next()
    {
        if (GuideManager.Step == GuideStep.WELCOME)
        {
            GuideTip.Show("欢迎来到丛林世界");
            // Sets an initial rightward direction so the hero is moving at the welcome step.
            _dir = new Vector3(1, 0);
        }
        else if (GuideManager.Step == GuideStep.MOVE)
        {
            GuideTip.Show("触摸摇杆，控制移动方向", 360, 111, 5);
        }
        else if (GuideManager.Step == GuideStep.FINISH_MOVE)
        {
            GuideTip.Show("真棒！吃红色圆形浆果可以进化哦!", 470, 111, 5);
        }
        else if (GuideManager.Step == GuideStep.RED_FOOD)
        {
            GuideTip.Show("吃掉前方红色浆果，让兔子进化吧!", 470, 111, 5);
        }
        else if (GuideManager.Step == GuideStep.SHOW_SPEED_BTN)
        {
            orSpeedScale = 3f;
        }
        else if (GuideManager.Step == GuideStep.EAT_WATER)
        {
            GuideTip.Show("一不小心就干渴了，通过吃蓝色水滴来补水吧!", 400, 130, 5);
            orSpeedScale = 2f;
        }
        else if (GuideManager.Step == GuideStep.HIDE_IN_HOLE)
        {
            GuideTip.Show("快看，前方有个地洞，走过去可躲在地洞中，且在洞中不会受到任何攻击。", 500, 150, 5);
        }
        else if (GuideManager.Step == GuideStep.FINISH_HID_IN_HOLE)
        {
            // Shows the tip after 1 second, then advances 7 seconds after that.
            SetTimeout.Start(delegate
            {
                GuideTip.Show("除了地洞以外，丛林中还有各种各样的地形\n合理利用地形，可以更好的生存哦！", 580, 150, 5);
                SetTimeout.Start(delegate
                {
                    GuideManager.Next();
                }, 7f);
            }, 1f);
        }
        else if (GuideManager.Step == GuideStep.ATTACK_ANIMAL)
        {
            GuideTip.Show("注意，有动物来了，不要怕!\n绿色边框代表能吃的低级动物，撞击它\n来进行攻击吧！", 500, 150, 6);
        }
        else if (GuideManager.Step == GuideStep.TO_PIG)
        {
            GuideTip.Show("吃掉动物也能获得经验，这下进化成小猪了！", 580, 110, 5);
        }
        else if (GuideManager.Step == GuideStep.BE_ATTACK_BY_MONKEY)
        {
            GuideTip.Show("快跑，红色边框代表能攻击你的高等级动作，它们是极其危险的。", 500, 110, 5);
        }
        else if (GuideManager.Step == GuideStep.ATTACK_MONKEY)
        {
            GuideTip.Show("尾巴是高等生物的弱点，攻击它们的尾巴，可偷取大量的升级经验", 500, 110, 5);
        }
        else if (GuideManager.Step == GuideStep.TO_MONKEY)
        {
            GuideTip.Show("干的漂亮，你成功击杀了高级动物，偷取了大量经验，现在升级成猴子啦！", 400, 150, 5);
            SetTimeout.Start(delegate
            {
                GuideManager.Next();
            }, 7f);
        }
        else if (GuideManager.Step == GuideStep.DES_SKILL)
        {
            GuideTip.Show("每种生物都有两个技能，一个是天生的特性技能，另一个是升级时可选择的辅助技能。", 500, 150, 5);
            SetTimeout.Start(delegate
            {
                GuideManager.Next();
            }, 7f);
        }
        else if (GuideManager.Step == GuideStep.USE_SKILL)
        {
            GuideTip.Show("猴子的特性技能是丢香蕉皮，点击特性技能，丢一支香蕉皮吧。", 500, 110, 5);
        }
        else if (GuideManager.Step == GuideStep.SHOW_BANANER)
        {
            GuideTip.Hide();
        }
        else if (GuideManager.Step == GuideStep.END_HORSE)
        {
            GuideTip.Show("任何踩到香蕉皮的动物都会滑倒，你看，那只蠢蠢的斑马就滑倒了吧！", 500, 110, 5);
            SetTimeout.Start(delegate
            {
                GuideManager.Next();
            }, 3f);
        }
        else if (GuideManager.Step == GuideStep.DES_SUPPORT_SKILL)
        {
            GuideTip.Show("当动物升级时，可选择保留一个技能作为辅助技能。你看，我们的猴子升级成穿山甲啦！！", 500, 150, 5);
            SetTimeout.Start(delegate
            {
                GuideManager.Next();
            }, 5f);
        }
        else if (GuideManager.Step == GuideStep.TO_CSJ)
        {
            ToCSJ();
        }
        else if (GuideManager.Step == GuideStep.TO_CSJ_OVER)
        {
            GuideTip.Show("升级成穿山甲后，可选择一个要保留的辅助技能，那我们选择刚刚使用过的丢香蕉皮技能吧~", 500, 150, 5);
        }
        else if (GuideManager.Step == GuideStep.SELECT_SUPPORT_SKILL_OVER)
        {
            GuideTip.Show("现在你可以随意释放穿山甲的特性技能和辅助技能啦！合理搭配这两个技能，才能更好的在丛林生存哦！", 500, 150, 5);
            SetTimeout.Start(delegate
            {
                GuideManager.Next();
            }, 20f);
        }
    }

    public void Move(Vector3 dir)
    {
        _dir = dir;
        // Converts to degrees and negates; for example, direction (0, 1) gives -90.
        angle = -Mathf.Atan2(_dir.y, _dir.x) / 0.017453292f;
    }

    public void Stop()
    {
        oldDir = _dir;
        _dir = Vector3.zero;
    }

    public void EatFood()
    {
        SingletonBase<BattleModel>.Instance.MyInfo.curexp += 1;
        // Only triggers while animalid is still 1, so it happens once; the starting 45 experience
        // reaches 50 on the fifth food.
        if (SingletonBase<BattleModel>.Instance.MyInfo.curexp >= 50 && SingletonBase<BattleModel>.Instance.MyInfo.animalid == 1)
        {
            pet.ChangeModel(2, true);
            SingletonBase<BattleModel>.Instance.MyInfo.animalid = 2;
            pet.OpenProtectedEffect(5);
            GuideTip.Show("干得漂亮！变成狐狸了！", 350, 111, 3);
            SetTimeout.Start(EateWaterTip, 4f);
        }
    }

    void EateWaterTip()
    {
        GuideTip.Show("按住加速键可以加速，但同时会消耗水", 500, 111, 5);
        GuideManager.Next();
    }

    public void EatWater()
    {
        eatCount++;
        SingletonBase<BattleModel>.Instance.MyInfo.water += 10;
        // Equality makes the 2-second advance fire only on the fifth drop.
        if (eatCount == 5)
        {
            SetTimeout.Start(delegate { GuideManager.Next(); }
            , 2f);
        }
    }

    public void SpeedUp()
    {
        isPressSpeedUp = true;
    }

    public void CancelSpeedUp()
    {
        isPressSpeedUp = false;
    }

    public void ToPig()
    {
        SingletonBase<BattleModel>.Instance.MyInfo.curexp += 200;
        pet.ChangeModel(3, true);
        SingletonBase<BattleModel>.Instance.MyInfo.animalid = 3;
        pet.OpenProtectedEffect(5);
        // Advances twice: once now and once 3 seconds later.
        GuideManager.Next();
        SetTimeout.Start(delegate
        {
            GuideManager.Next();
        }, 3f);
    }

    public void ToMonkey()
    {
        SingletonBase<BattleModel>.Instance.MyInfo.curexp += 100;
        pet.ChangeModel(4, true);
        SingletonBase<BattleModel>.Instance.MyInfo.animalid = 4;
        pet.OpenProtectedEffect(5);
        GuideManager.Next();
    }

    private void ToCSJ()
    {
        SingletonBase<BattleModel>.Instance.MyInfo.curexp += 100;
        pet.ChangeModel(5, true);
        SingletonBase<BattleModel>.Instance.MyInfo.animalid = 5;
        pet.OpenProtectedEffect(5);
        GuideManager.Next();
    }
}
