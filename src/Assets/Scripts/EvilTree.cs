/*
 * Shows a tree whose fruits appear as its experience grows. Setting modelid loads the model and
 * the FoodDef. OnModelInit then builds an experience bar and collects the child sprites named 1 to
 * N as hidden fruits. UpdateExp refreshes the bar and reveals fruits in proportion to the bar's
 * Scale. Hide hides the bar and returns the tree to the pool.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class EvilTree : BaseActor
{
    #region Private Members

    private FoodExpUI _expUI;
    private FoodDef _def;
    private List<GameObject> _fruitList;
    private uint _id;
    private float _splitValue;
    private int _modelid;
    #endregion

    #region Public Members

    public EvilTree()
    {
        _container.name = "EvilTree";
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
            LoadModel(AssetPathUtil.GetModel("Food/" + _modelid));
            _def = FoodConfig.GetDef(value);
        }
    }
    protected override void OnModelInit()
    {
        base.OnModelInit();
       
        _render.sortingLayerName = "Actor";
        _render.sortingOrder = LayerConfig.GetFoodLayerOrder(modelid);
        
        _expUI = new FoodExpUI();
        _expUI.Online();
        _expUI.canvas.sortingOrder = _render.sortingOrder;

        _fruitList = new List<GameObject>();
        int length = _model.transform.childCount;
        // The children must be named "1" to childCount. If a name is missing, FindChild returns
        // null and reading .gameObject throws.
        for (int i = 1; i <= length; ++i)
        {
            GameObject go = _model.transform.FindChild(i.ToString()).gameObject;
            SpriteRenderer render = go.GetComponent<SpriteRenderer>();

            render.sortingLayerName = _render.sortingLayerName;
            render.sortingOrder = _render.sortingOrder + 1;

            _fruitList.Add(go);
            
            go.SetActive(false);
        }

        // Each fruit covers an equal slice of the bar. With 4 children, _splitValue is 0.25.
        _splitValue = 1.0f / length;
    }
    
    public void Online()
    {
  		_expUI.UpdateHp(0, _def.hp);
    }
    public void UpdateExp(uint curExp)
    {
       	_expUI.UpdateHp(curExp, _def.exp);	
        // Example: a Scale of 0.6 with a _splitValue of 0.25 gives index 2, so fruits 1 and 2
        // show. The clamp stops a full bar from indexing past the list.
        int index = (int)(_expUI.Scale / _splitValue);
        if (index > _fruitList.Count)
        {
            index = _fruitList.Count;
        }

        // Fruits are only switched on here. They start hidden from OnModelInit.
        for (int i = 1; i <= index; ++i)
        {
            _fruitList[i - 1].SetActive(true);
        }
    }
    public override Vector3 Position
    {
       get
       {
            return base.Position;
       }
        set
        {
			base.Position = value;
			_expUI.TROOT.transform.localPosition = value;
        }
    }
    public override void Hide()
    {
        base.Hide();
        Cache();
        _expUI.Hide();
    }
    public virtual void Cache()
    {
        PoolManager.PushTree(this);
    }

    #endregion
    
}
