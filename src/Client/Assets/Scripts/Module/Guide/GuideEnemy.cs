/*
 * Runs one scripted opponent pet through the tutorial steps. Next spawns a guide pet with its own
 * circle physics body for the current step and removes the previous one. Update then steers that
 * body each frame, toward the hero in the monkey steps or toward the banana effect in SHOW_HORSE.
 * Every 20th call it runs the contact check for the step, which lowers hp, kills the pet,
 * transforms the hero or advances the guide. Next must have spawned the pet before Update steers
 * it, and ShowBananer must have set bananer before the SHOW_HORSE spawn reads its position.
 */
using Physics;
using UnityEngine;

public class GuideEnemy : IGuideModule
{
    /// <summary>
    /// The spawned enemy pet, despite the name; null until Next spawns one, and the steering steps
    /// return early while it is null.
    /// </summary>
    private GuidePet player;
    /// <summary>
    /// Hero position at the previous check, so checks can tell how the hero moved over the last 20
    /// frames.
    /// </summary>
    private Vector3 prevPos = Vector3.zero;
    /// <summary>
    /// At 13 damage per hit, the starting 65 goes 52, 39, 26, 13, 0, so it takes five hits; the
    /// monkey step resets it to 60.
    /// </summary>
    private int hp = 65;
    /// <summary>
    /// Source of truth for the enemy's position: Update sets its velocity and copies its position
    /// back onto the pet.
    /// </summary>
    private CirclePhysBody circle;
    private bool isCD;
    private float atkTime;
    private uint frame;

    /// <summary>
    /// Set once the monkey has touched the hero; after that the monkey stands still and only the
    /// from-behind check runs.
    /// </summary>
    private bool isMonekyAttack;
    private bool isTouchBananer;
    /// <summary>
    /// Stays false until 4 seconds after the monkey spawns, so it waits before chasing.
    /// </summary>
    private bool isMonkeyRun;

    /// <summary>
    /// Last heading in radians, reused so a stopped pet keeps its facing.
    /// </summary>
    private float oldP;

    private SceneEffect bananer;

    public GuidePet pet
    {
        get { return player; }
    }

    public void Init()
    {
    }

    public void Update()
    {
        if (GuideManager.Step == GuideStep.BE_ATTACK_BY_MONKEY || GuideManager.Step == GuideStep.ATTACK_MONKEY)
        {
            if (player == null)
            {
                return;
            }
            if (!isMonekyAttack)
            {
                Pet hero = GuideManager.player.pet;
                // Atan2 of the negated offset gives the direction from the enemy toward the hero,
                // in radians.
                float angle = Mathf.Atan2(-(player.transform.localPosition.y - hero.transform.localPosition.y), -(player.transform.localPosition.x - hero.transform.localPosition.x));
                if (!isMonkeyRun)
                {
                    return;
                }
                Vector3 v = new Vector3(player.transform.localPosition.x - hero.transform.localPosition.x, player.transform.localPosition.y - hero.transform.localPosition.y);
                // The offset points from hero to enemy, so negating it moves the enemy toward the
                // hero at 2 units per second.
                v = -2f * Time.deltaTime * v.normalized;
                circle.velocity = v;
                // Dividing by 0.017453292 (pi/180) turns the radian angle into degrees for the
                // facing.
                player.SetNetMovePos(new Vector3(circle.position.x, circle.position.y), -angle / 0.017453292f);
                oldP = angle;
            }
            else
            {
                Pet hero = GuideManager.player.pet;
                circle.velocity = Vector2.zero;
                // After the bite the monkey's velocity is zeroed so the hero can get behind it.
                player.SetNetMovePos(new Vector3(circle.position.x, circle.position.y), oldP / 0.017453292f);
            }
        }
        else if (GuideManager.Step == GuideStep.SHOW_HORSE)
        {
            if (player == null)
            {
                return;
            }

            if (!isTouchBananer)
            {
                Pet hero = GuideManager.player.pet;
                // Same chase as the monkey steps, but the target is the banana effect.
                float angle = Mathf.Atan2(-(player.transform.localPosition.y - bananer.transform.localPosition.y), -(player.transform.localPosition.x - bananer.transform.localPosition.x));
                Vector3 v = new Vector3(player.transform.localPosition.x - bananer.transform.localPosition.x, player.transform.localPosition.y - bananer.transform.localPosition.y);
                v = -2f * Time.deltaTime * v.normalized;
                circle.velocity = v;
                player.SetNetMovePos(new Vector3(circle.position.x, circle.position.y), -angle / 0.017453292f);
                oldP = angle;
            }
            else
            {
                Pet hero = GuideManager.player.pet;
                circle.velocity = Vector2.zero;
                player.SetNetMovePos(new Vector3(circle.position.x, circle.position.y), oldP / 0.017453292f);
            }
        }

        frame++;
        // Resetting at each multiple of 20 makes the checks run on every 20th Update call.
        if (frame % 20 == 0)
        {
            frame = 0;
            if (GuideManager.Step == GuideStep.ATTACK_ANIMAL)
            {
                CheckAttackAnimal();
            }
            else if (GuideManager.Step == GuideStep.BE_ATTACK_BY_MONKEY || GuideManager.Step == GuideStep.ATTACK_MONKEY)
            {
                CheckAttackMoney();
            }
            else if (GuideManager.Step == GuideStep.SHOW_HORSE)
            {
                CheckHorse();
            }
        }
    }

    private void CheckAttackAnimal()
    {
        // A dead pet is skipped, so hp is not lowered again after the transformation.
        if (pet.IsDead)
        {
            return;
        }
        Pet hero = GuideManager.player.pet;
        var heroDir = hero.transform.localPosition - prevPos;
        var dir = pet.transform.localPosition - hero.transform.localPosition;
        float dis = Vector3.Distance(hero.transform.localPosition, pet.transform.localPosition);

        // A hit needs the hero closer than 1 unit and its movement since the last check to have
        // some component along the line to the enemy.
        if (Mathf.Abs(Vector3.Dot(heroDir, dir)) > 0.001f && dis < 1.0f)
        {
            if (!isCD)
            {
                // Clamped before the uint cast so a negative hp is never passed to UpdateHP.
                hp -= 13;
                if (hp < 0)
                {
                    hp = 0;
                }
                pet.UpdateHP((uint)hp, true);
                if (hp <= 0)
                {
                    pet.Dead();
                    // ToPig advances the guide itself, so no Next call is needed here.
                    GuideManager.player.ToPig();
                }
                atkTime = Time.realtimeSinceStartup;
                isCD = true;
            }
            else if (Time.realtimeSinceStartup - atkTime > 0.7)
            {
                isCD = false;
            }
        }
        prevPos = hero.transform.localPosition;

        if (player != null)
        {
            //角度
            player.SetNetMovePos(new Vector3(circle.position.x, circle.position.y), 180);
        }
    }

    private void CheckAttackMoney()
    {
        Pet hero = GuideManager.player.pet;
        var heroDir = hero.transform.localPosition - prevPos;
        var dir = pet.transform.localPosition - hero.transform.localPosition;
        float dis = Vector3.Distance(hero.transform.localPosition, pet.transform.localPosition);

        if (!isMonekyAttack)
        {
            // The first contact counts as the monkey's bite: the hero's HP is set to 70 and the
            // guide moves on.
            if (Mathf.Abs(Vector3.Dot(heroDir, dir)) > 0.001f && dis < 1.0f)
            {
                isMonekyAttack = true;
                uint curhp = 70;
                GuideManager.player.pet.UpdateHP(curhp, true);
                GuideManager.Next();
            }
        }
        else
        {
            //判断在身后
            Vector3 playerPos = GuideManager.player.pet.transform.localPosition;
            Vector3 otherPos = pet.transform.localPosition;
            Vector3 playerOtherDir = otherPos - playerPos;

            // NetAngle is in degrees; this builds the enemy's facing as a unit vector.
            float sin = Mathf.Sin(pet.NetAngle * Mathf.PI / 180);
            float cos = Mathf.Cos(pet.NetAngle * Mathf.PI / 180);
            Vector3 otherDir = new Vector3(cos, sin, 0);

            sin = Mathf.Sin(hero.NetAngle * Mathf.PI / 180);
            cos = Mathf.Cos(hero.NetAngle * Mathf.PI / 180);
            Vector3 playerDir = new Vector3(cos, sin, 0);

            Vector3 netPPos = GuideManager.player.pet.Head.transform.position;
            Vector3 netMPos = GuideManager.player.pet.Head.transform.position;
            // Hero to enemy lies along the enemy's facing (the hero is behind it), both face the
            // same way, and they are within 1 unit.
            if (Vector3.Dot(playerOtherDir, otherDir) > 0.6 && dis < 1f && Vector3.Dot(playerDir, otherDir) > 0.6)
            {
                if (!isCD)
                {
                    // At 25 per hit the reset 60 goes 35, 10, 0: three hits. Each hit also adds
                    // 200 experience to the hero.
                    hp -= 25;
                    if (hp < 0)
                    {
                        hp = 0;
                    }
                    pet.UpdateHP((uint)hp, true);
                    SingletonBase<BattleModel>.Instance.MyInfo.curexp += 200;
                    if (hp <= 0)
                    {
                        pet.Dead();
                        GuideManager.player.ToMonkey();
                    }
                    atkTime = Time.realtimeSinceStartup;
                    isCD = true;
                }
                else if (Time.realtimeSinceStartup - atkTime > 0.7)
                {
                    isCD = false;
                }
            }
        }
    }

    private void CheckHorse()
    {
        Vector3 playerPos = player.transform.localPosition;
        Vector3 otherPos = bananer.transform.localPosition;
        // Fires once when the enemy comes within 0.6 units of the banana.
        if (Vector3.Distance(playerPos, otherPos) < 0.6f)
        {
            if (!isTouchBananer)
            {
                isTouchBananer = true;
                player.IsAutoRotating = true;
                // The effect is disposed here, so bananer is not read again after this step.
                bananer.Dispose();
                GuideManager.Next();
            }
        }
    }

    public void Dispose()
    {
        if (player != null)
        {
            player.Dispose();
        }
    }

    /// <summary>
    /// Handles the steps this module owns; it is called for every step and does nothing for the
    /// rest.
    /// </summary>
    public void Next()
    {
        if (GuideManager.Step == GuideStep.ATTACK_ANIMAL)
        {
            usercmd.MsgPlayer info = new usercmd.MsgPlayer();
            info.ballId = 888;
            info.animalid = 1;
            info.curexp = 45;
            info.water = 60;
            info.curhp = (uint)hp;
            PetInfo petInfo = new PetInfo();
            petInfo.id = 888;
            petInfo.animalid = 1;
            petInfo.name = "兔子";
            var playerPos = GuideManager.player.pet.transform.localPosition;
            // Spawned 3 units to the side of the hero, on whichever side GetNearByX keeps inside
            // the stage.
            petInfo.bornPos = playerPos + GetNearByX();
            player = PetManager.CreateGuidePet(petInfo);
            // Registers this module as the guide's enemy so other code can reach it.
            GuideManager.enemy = this;
            circle = new CirclePhysBody(petInfo.bornPos.x, petInfo.bornPos.y, 0.35f, false, 1f, 0.3f, 0f);
            APEngine.AddBody(circle);
        }
        else if (GuideManager.Step == GuideStep.BE_ATTACK_BY_MONKEY)
        {
            if (player != null)
            {
                // Removes the previous step's pet before the new one is created.
                PetManager.RemovePet(player);
                player = null;
            }
            hp = 60;
            PetInfo petInfo = new PetInfo();
            petInfo.id = 888;
            petInfo.animalid = 4;
            petInfo.name = "猴子";
            var playerPos = GuideManager.player.pet.transform.localPosition;
            petInfo.bornPos = playerPos + GetNearByX();
            player = PetManager.CreateGuidePet(petInfo);
            GuideManager.enemy = this;
            circle = new CirclePhysBody(petInfo.bornPos.x, petInfo.bornPos.y, 0.35f, false, 1f, 0.3f, 0f);
            APEngine.AddBody(circle);
            // Starts the 4-second delay before the monkey begins chasing.
            SetTimeout.Start(delegate
            {
                isMonkeyRun = true;
            }, 4f);
        }
        else if (GuideManager.Step == GuideStep.SHOW_BANANER)
        {
            // With the default isNext, the guide also advances one second later.
            ShowBananer();
        }
        else if (GuideManager.Step == GuideStep.SHOW_HORSE)
        {
            if (player != null)
            {
                PetManager.RemovePet(player);
                player = null;
            }
            
            PetInfo petInfo = new PetInfo();
            petInfo.id = 888;
            petInfo.animalid = 6;
            petInfo.name = "斑马";

            var bPos = bananer.transform.localPosition;
            float by;
            // The horse spawns 3 units left of the banana when the banana is within 5 of the far x
            // edge, otherwise 3 units right.
            if (bPos.x > GuideSatge.STAGE_SIZE - 5)
            {
                by = bPos.x - 3f;
            }
            else
            {
                by = bPos.x + 3f;
            }
            petInfo.bornPos = new Vector3(by, bPos.y, 0);
            player = PetManager.CreateGuidePet(petInfo);
            GuideManager.enemy = this;
            circle = new CirclePhysBody(petInfo.bornPos.x, petInfo.bornPos.y, 0.35f, false, 1f, 0.3f, 0f);
            APEngine.AddBody(circle);
        }
        else if (GuideManager.Step == GuideStep.DES_SUPPORT_SKILL)
        {
            if (player != null)
            {
                PetManager.RemovePet(player);
                player = null;
            }
        }
    }

    /// <summary>
    /// Returns +3 on x while the hero is left of STAGE_SIZE - 8, otherwise -3, so the spawn offset
    /// points away from the right edge.
    /// </summary>
    private Vector3 GetNearByX()
    {
        Vector3 playerPos = GuideManager.player.pet.transform.localPosition;
        float bx;
        if (playerPos.x < GuideSatge.STAGE_SIZE - 8)
        {
            bx = 3f;
        }
        else
        {
            bx = -3f;
        }
        return new Vector3(bx, 0, 0);
    }

    /// <summary>
    /// Places a pooled banana effect 1.5 units behind the hero, opposite its NetAngle facing.
    /// </summary>
    public void ShowBananer(bool isNext = true)
    {
        string assetPath = AssetPathUtil.GetModel("Skill/102");
        bananer = PoolManager.GetEffect(assetPath);
        float sin = Mathf.Sin(GuideManager.player.pet.NetAngle * Mathf.PI / 180);
        float cos = Mathf.Cos(GuideManager.player.pet.NetAngle * Mathf.PI / 180);
        Vector3 dir = new Vector3(cos, sin, 0) * -1.5f;
        Vector3 pos = GuideManager.player.pet.transform.localPosition + dir;

        // A spot within 2 units of any stage edge falls back to the hero's own position; for
        // example, facing 0 degrees at x = 3 gives x = 1.5, so the banana lands on the hero.
        if (pos.x < 2 || pos.x > GuideSatge.STAGE_SIZE - 2 || pos.y < 2 || pos.y > GuideSatge.STAGE_SIZE - 2)
        {
            bananer.transform.localPosition = GuideManager.player.pet.transform.localPosition;
        }
        else
        {
            bananer.transform.localPosition = pos;
        }
        if (isNext)
        {
            SetTimeout.Start(delegate
            {
                GuideManager.Next();
            }, 1f);
        }
    }
}
