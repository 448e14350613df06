/*
 * Registers every battle pet in two static collections: a list that Update walks each frame and a
 * dictionary keyed by PetInfo.id for lookups. The Create methods build a pet from its info, add it
 * to both collections and parent it to the actor layer. Removal undoes both entries and disposes
 * the pet. Init must run first, because the dictionary is only built there.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetManager
{
	public static Hero hero;
	public static GuideHero guideHero;
	static List<Pet> _list;
	static Dictionary<uint, Pet> _dic;

	public PetManager()
	{
	}

	public static void Init()
	{
		_list = new List<Pet>();
		_dic = new Dictionary<uint, Pet>();
	}

	public static void Update()
	{
		var n = _list.Count;
		// Walks backwards so an entry removed during its own Update does not shift the entries
		// still to be visited.
		for (int i = n - 1; i >= 0; i--) {
			_list [i].Update();
		} 
	}

	public static void FixedUpdate()
	{
	}

	public static List<Pet> GetPetList()
	{
		return _list;
	}

	public static Hero CreateHero (PetInfo info)
	{  
        if (_list == null)
			_list = new List<Pet>();
	
		hero = new Hero();
        hero.SetData(info);
        _list.Add(hero);
        // Dictionary.Add throws if the id is already present, so each PetInfo.id can be registered
        // once until it is removed.
        _dic.Add(info.id, hero); 
        hero.transform.SetParent(LayerManager.actorLayer, false);
		return hero;
	}

	public static Pet CreatePet (PetInfo info)
	{ 
        Pet hero = new Pet();
        hero.SetData(info);
        _list.Add(hero);
        _dic.Add(info.id, hero); 
        hero.transform.SetParent(LayerManager.actorLayer, false);
		return hero;
	} 

    public static bool HasPet(uint id)
    {
        return _dic.ContainsKey(id);
    }

	public static void RemovePet (Pet Pet)
	{
		_list.Remove (Pet);
		_dic.Remove (Pet.Info.id);
		Pet.Dispose();
     
	}

    public static void RemovePet(uint id)
    {
        if (_dic.ContainsKey(id))
        {
            Pet hero = _dic[id];
            _list.Remove(hero);
            _dic.Remove(id);
            hero.Dispose();
        }
    }

	/// <summary>
	/// Empties both collections without disposing the pets. guideHero is left as it is.
	/// </summary>
	public static void Clear ()
	{
		_list.Clear ();
		_dic.Clear ();
		hero = null;
	}
     
	public static Pet GetPet (uint id)
	{
		Pet Pet;
		_dic.TryGetValue (id, out Pet);
		return Pet;
	}

    public static Dictionary<uint, Pet> PetDic
    {
        get
        {
            return _dic;
        }
    }

/***********************GuideBattle************************/
    public static GuideHero CreateGuideHero(PetInfo info)
    {
        if (_list == null)
            _list = new List<Pet>();

        GuideHero hero = new GuideHero();
        guideHero = hero;
        hero.SetData(info);
        _list.Add(hero);
        _dic.Add(info.id, hero);
        hero.transform.SetParent(LayerManager.actorLayer, false);
        return hero;
    }

    public static GuidePet CreateGuidePet(PetInfo info)
    { 
        GuidePet hero = new GuidePet();
        hero.SetData(info);
        _list.Add(hero);
        // A duplicate id is logged instead of thrown. The guide pet stays in the list while the
        // dictionary keeps the earlier entry.
        try
        {
            _dic.Add(info.id, hero); 
        }
        catch (System.Exception ex)
        {
            Debuger.LogError(ex.Message);
        }
        hero.transform.SetParent(LayerManager.actorLayer, false);
        return hero;
    }


}
