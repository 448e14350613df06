/*
 * Shows a vehicle's star rating and three layered avatar images (bottom, top and actor) under a
 * "Container" child. Awake looks up seven star slots and builds one AvatarLoader per layer, all
 * sharing that container. Show(VehicleDef) centers the vehicle's maxLv stars among the seven
 * slots, lights the first lv of them, and starts all three loads from the same definition. The
 * scale and layer setters push one value to every loader, so they need Awake to have run first.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using usercmd;

internal class Avatar : MonoBehaviour
{
    /// <summary>
    /// Number of star slots; Awake expects children named Star1 through Star7, each with a Bg
    /// child.
    /// </summary>
    protected readonly int maxStarCount = 7;
    protected VehicleDef currentVehicleConf;
    protected List<Image> vehicleStarList;
    protected List<Image> vehicleStarBgList;

    protected AvatarLoader bottomAvatarLoader;
    protected AvatarLoader topAvatarLoader;
    protected AvatarLoader actorAvatarLoader;
    protected Transform avatarContainer;

    public virtual void Awake()
    {
        vehicleStarList = new List<Image>();
        vehicleStarBgList = new List<Image>();
        for (var i = 0; i < maxStarCount; i++)
        {
            Image vehicleStar = transform.FindChild("Star" + (i + 1)).GetComponent<Image>();
            Image vehicleStarBg = vehicleStar.transform.FindChild("Bg").GetComponent<Image>();
            vehicleStarBgList.Add(vehicleStar);
            vehicleStarList.Add(vehicleStarBg);
        }

        avatarContainer = transform.FindChild("Container").transform;
        bottomAvatarLoader = new AvatarLoader(AvatarType.bottomVehicle, avatarContainer);
        topAvatarLoader = new AvatarLoader(AvatarType.topVehicle, avatarContainer);
        actorAvatarLoader = new AvatarLoader(AvatarType.actor, avatarContainer);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
        MainEntry.CancelInNextFrame(StartLoadBottomAvatar);
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Show(VehicleDef vehicleDef)
    {
        gameObject.SetActive(true);

        currentVehicleConf = vehicleDef;

        Image vehicleStar;
        Image vehicleStarBg;
        // Slots left blank on each side so the maxLv stars sit centered; integer division puts an
        // odd spare slot on the right. Example: maxLv 5 gives (7 - 5) / 2 = 1, so slot 0 and slot
        // 6 are hidden and slots 1 to 5 are used.
        int lessStarCount = (maxStarCount - currentVehicleConf.maxLv) / 2;
        for (var i = 0; i < lessStarCount; i++)
        {
            vehicleStar = vehicleStarList[i];
            vehicleStarBg = vehicleStarBgList[i];
            vehicleStar.enabled = false;
            vehicleStarBg.enabled = false;
        }

        // Hides every slot past the used range; with maxLv 5 and lessStarCount 1 this starts at 6.
        for (var i = currentVehicleConf.maxLv + lessStarCount; i < maxStarCount; i++)
        {
            vehicleStar = vehicleStarList[i];
            vehicleStarBg = vehicleStarBgList[i];
            vehicleStar.enabled = false;
            vehicleStarBg.enabled = false;
        }

        // Each used slot shows its background, and the star itself is on only for the first lv
        // used slots. Example: lv 3 with lessStarCount 1 lights i = 1, 2 and 3 (since 3 + 1 > i),
        // while slots 4 and 5 stay off.
        for (var i = lessStarCount; i < currentVehicleConf.maxLv + lessStarCount; i++)
        {
            vehicleStar = vehicleStarList[i];
            vehicleStarBg = vehicleStarBgList[i];
            vehicleStarBg.enabled = true;
            if (currentVehicleConf.lv+ lessStarCount > i)
            {
                vehicleStar.enabled = true;
            }
            else
            {
                vehicleStar.enabled = false;
            }
        }

        // All three layers load from currentVehicleConf, which was just replaced, so they always
        // match the stars drawn above.
        StartLoadBottomAvatar();
        StartLoadTopAvatar();
        StartLoadActorAvatar();
    }

    private void StartLoadBottomAvatar()
    {
        bottomAvatarLoader.StartLoad(currentVehicleConf.bottomAvatar);
    }

    private void StartLoadTopAvatar()
    {
        topAvatarLoader.StartLoad(currentVehicleConf.topAvatar);
    }

    private void StartLoadActorAvatar()
    {
        actorAvatarLoader.StartLoad(currentVehicleConf.actorId);
    }

    public void SetAvatarLocalScale(float scale)
    {
        bottomAvatarLoader.scale = scale;
        topAvatarLoader.scale = scale;
        actorAvatarLoader.scale = scale;
    }

    public void SetAvatarLayerName(string layerName)
    {
        bottomAvatarLoader.layerName = layerName;
        topAvatarLoader.layerName = layerName;
        actorAvatarLoader.layerName = layerName;
    }
}
