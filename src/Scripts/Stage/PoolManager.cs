/*
 * Recycles game objects by key: effects by URL, and food and trees by model id. Each key holds a
 * list used as a stack, so the most recently pushed item is reused first. Pushing parks an object
 * at HIDE_POS instead of destroying it; popping reuses one, or builds a new one when the list is
 * empty. Setup only empties the effect, food and tree lists, while Clear disposes every pooled
 * item first. The class also keeps a name-to-GameObject lookup and per-type queues of pre-made
 * instances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
    /// <summary>
    /// Position given to every effect, food and tree pushed back into a pool.
    /// </summary>
    public static readonly Vector3 HIDE_POS = new Vector3(10000, 10000, 0);

    private static Dictionary<string, List<SceneEffect>> _effects = new Dictionary<string, List<SceneEffect>>();
    private static Dictionary<int, List<Food>> _foods = new Dictionary<int, List<Food>>();
    private static Dictionary<int, List<EvilTree>> _trees = new Dictionary<int, List<EvilTree>>();
    private static Dictionary<string, GameObject> _gameObjects = new Dictionary<string, GameObject>();
    private static Dictionary<Type, Queue<object>> _classPools = new Dictionary<Type, Queue<object>>();

    public static void Setup()
    {
        _effects.Clear();
        _foods.Clear();
        _trees.Clear();
    }

    public static void Clear()
    {
        foreach (List<SceneEffect> list in _effects.Values)
            foreach (SceneEffect effect in list)
                effect.Dispose();
        foreach (List<Food> list in _foods.Values)
            foreach (Food food in list)
                food.Dispose();
        foreach (List<EvilTree> list in _trees.Values)
            foreach (EvilTree tree in list)
                tree.Dispose();
        Setup();
    }

    /// <summary>
    /// A pooled effect gets a new sorting layer and order and is replayed with the new time; a new
    /// effect receives the same settings through LoadModel.
    /// </summary>
    public static SceneEffect GetEffect(string url, float time = 0, int order = 0, string pLayerName = "Actor")
    {
        SceneEffect effect = Pop(_effects, url);
        if (effect == null)
        {
            effect = new SceneEffect();
            effect.LoadModel(url, time, order, pLayerName);
            return effect;
        }
        effect.SetSortingLayer(pLayerName);
        effect.SetSortingOrder(order);
        effect.Play(time);
        return effect;
    }

    public static void AddEffect(string url, SceneEffect effect)
    {
        effect.Position = HIDE_POS;
        Push(_effects, url, effect);
    }

    /// <summary>
    /// Fills the food pool with count instances of each current food id whose def lacks hasExp; for
    /// example, count 5 over three such ids pushes 15 foods.
    /// </summary>
    public static void PreInitFood(int count)
    {
        foreach (int id in FoodConfig.currIDList)
        {
            if (FoodConfig.GetDef(id).hasExp)
                continue;
            for (int i = 0; i < count; i++)
                PushFood(CreateFood(id));
        }
    }

    public static Food PopFood(int type)
    {
        // A pooled food is marked live again by clearing IsCache.
        Food food = Pop(_foods, type);
        if (food != null)
        {
            food.IsCache = false;
            return food;
        }
        // An id with no config returns null instead of a new food.
        if (FoodConfig.GetDef(type) == null)
            return null;
        return CreateFood(type);
    }

    public static void PushFood(Food food)
    {
        // IsCache blocks a second push of the same food, which would otherwise let two PopFood
        // calls return one object.
        if (food.IsCache)
            return;
        food.IsCache = true;
        food.Position = HIDE_POS;
        Push(_foods, food.modelid, food);
    }

    /// <summary>
    /// Unlike food, a tree is built for any id without a config check.
    /// </summary>
    public static EvilTree PopTree(int id)
    {
        EvilTree tree = Pop(_trees, id);
        if (tree == null)
        {
            tree = new EvilTree();
            tree.modelid = id;
        }
        return tree;
    }

    public static void PushTree(EvilTree tree)
    {
        tree.Position = HIDE_POS;
        Push(_trees, tree.modelid, tree);
    }

    public static Sprite GetSprite(string url)
    {
        return Resources.Load<Sprite>(url);
    }

    public static GameObject GetGameObject(string name)
    {
        GameObject go;
        // An unknown name returns null, the default value TryGetValue leaves.
        _gameObjects.TryGetValue(name, out go);
        return go;
    }

    public static void AddGameObject(string name, GameObject go)
    {
        _gameObjects[name] = go;
    }

    /// <summary>
    /// Replaces any existing pool for t with size fresh instances, made through the type's
    /// parameterless constructor.
    /// </summary>
    public static void RegistClassPool(Type t, int size)
    {
        Queue<object> pool = new Queue<object>();
        for (int i = 0; i < size; i++)
            pool.Enqueue(Activator.CreateInstance(t));
        _classPools[t] = pool;
    }

    /// <summary>
    /// Nothing here puts instances back, so once a queue is empty every call allocates a new T.
    /// </summary>
    public static T GetClassInstance<T>() where T : class, new()
    {
        Queue<object> pool;
        if (_classPools.TryGetValue(typeof(T), out pool) && pool.Count > 0)
            return (T)pool.Dequeue();
        return new T();
    }

    private static Food CreateFood(int id)
    {
        // Config type 23 gets a BigMushroom; every other type gets a plain Food.
        Food food = FoodConfig.GetDef(id).type == 23 ? new BigMushroom() : new Food();
        food.modelid = id;
        return food;
    }

    private static T Pop<K, T>(Dictionary<K, List<T>> pool, K key) where T : class
    {
        List<T> list;
        if (!pool.TryGetValue(key, out list) || list.Count == 0)
            return null;
        // Taking from the end keeps removal O(1), because no elements shift.
        T item = list[list.Count - 1];
        list.RemoveAt(list.Count - 1);
        return item;
    }

    private static void Push<K, T>(Dictionary<K, List<T>> pool, K key, T item)
    {
        List<T> list;
        // The list for a key is created on its first push.
        if (!pool.TryGetValue(key, out list))
        {
            list = new List<T>();
            pool[key] = list;
        }
        list.Add(item);
    }
}
