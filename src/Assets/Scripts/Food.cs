/*
 * A food actor whose sprite switches between an edible look and a non-edible look for the local
 * player's pet. Setting modelid loads the model with a "b" suffix. OnModelInit keeps that sprite
 * as the non-edible look and fetches the plain model sprite as the edible one. Online and
 * OnHeroUpgrade call Edible and then Set to swap the sprite, and a skin freezes the look. Hide
 * runs Cache, which resets the state and pushes the object back to the pool.
 */
using UnityEngine;

public class Food : BaseActor
{
    public enum EatType
    {
        Can,
        Not
    }
    #region Private Members
    
    uint _id;
    int _modelid;
    /// <summary>
    /// Starts as Not to match the "b" sprite loaded first, so an early Set(Not) changes nothing.
    /// </summary>
    EatType _currType = EatType.Not;
    uint _skinID;
    Sprite _canEatSp;
    Sprite _cannotEatSp;
    bool _isCache;
    #endregion
    
    #region Public Members
    
    public Food()
    {
        _container.name = "food";
    }
    public uint ID
    {
        get{ return _id; }
        set { _id = value; }
    }
    public virtual int modelid {
        get { return _modelid;  }
        set { 
            _modelid = value;
            LoadModel(AssetPathUtil.GetModel("Food/" 
                                               + _modelid + "b"
                                               )
                      );
        }
    }
    
    public bool hasSkin
    {
        get { return _skinID != 0; }
    }
    
    public void SetName(string name)
    {
        _container.name = name;
    }
    public void SetSkin(uint skin)
    {
        _skinID = skin;
        // A skin of 0 clears _skinID but leaves the current sprite in place.
        if (hasSkin)
        {
            _render.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_MODEL, AssetPathUtil.GetModel("ShopItem/" + skin));
        }
    }
    
    protected override void OnModelInit()
    {
        base.OnModelInit();

        _render.sortingLayerName = "Actor";
        _render.sortingOrder = LayerConfig.GetFoodLayerOrder(modelid);
        _canEatSp = PoolManager.GetSprite(AssetPathUtil.GetModel("Food/" + modelid));
        // This is read before any Set call, so it holds the sprite loaded from the "b" model.
        _cannotEatSp = _render.sprite;

        OpenBreathEffect(1.2f, 1.2f);
    }

    public override void Hide()
    {
        base.Hide();
		Cache();
    }
    public virtual void Cache()
    {
        Set(EatType.Not);
        _moveTarget = null;
        CloseBreathEffect();
        PoolManager.PushFood(this);
    }
    
    public virtual void Online()
    {
        OnHeroUpgrade();
    }

    public override void MoveTo(Pet pet)
    {
        // Model 35 does not move to the pet. It plays an effect at its own position and then
        // hides.
        if (modelid == 35)
        {
            // Without a renderer there is no sorting order to place the effect by, so the food
            // just hides.
            if (_render == null)
            {
                Hide();
                return;
            }

            SceneEffect effect = PoolManager.GetEffect(AssetPathUtil.GetEffectPath("t_0004"),
                                                       2.0f,
                                                       _render.sortingOrder + 1,
                                                       "Actor");
            effect.Show(LayerManager.actorLayer, Position);

            Hide();
        }
        else
        {
            base.MoveTo(pet);
        }
    }

    public bool IsCache
    {
        get { return _isCache; }
        set { _isCache = value; }
    }

    public void OnHeroUpgrade()
    {
        if (hasSkin)
        {
            return;
        }

        if (Edible())
        {
            Set(EatType.Can);
        }
        else
        {
            Set(EatType.Not);
        }
    }

    public override void Dispose()
    {
        _moveTarget = null;
        CloseBreathEffect();
        base.Dispose();
    }

    public void Set(EatType type)
    {
        if (hasSkin)
        {
            return;
        }

        // Skipping an unchanged type avoids reassigning the sprite on every upgrade.
        if (_currType == type)
        {
            return;
        }

        _currType = type;
        switch (type)
        {
            case EatType.Can:
                Render.sprite = _canEatSp;
                break;
            case EatType.Not:
                Render.sprite = _cannotEatSp;
                break;
        }
    }
    #endregion
    
    virtual public bool Edible()
    {
        // With no local player info, nothing counts as edible.
        if (SingletonBase<BattleModel>.Ins.MyInfo == null)
        {
            return false;
        }

        PetDef petDef = PetConfig.GetDef(SingletonBase<BattleModel>.Ins.MyInfo.animalid);
        if (petDef == null)
        {
            Debug.LogError("Edible data = null");
            return false;
        }

        if (petDef.Foods == null)
        {
            return false;
        }

       // The food is edible when the pet's Foods list holds this model id.
       return petDef.Foods.Contains(modelid);
    }
}
