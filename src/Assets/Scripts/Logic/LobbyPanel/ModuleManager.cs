/*
 * Creates lobby panels from UI prefabs on first Show, caches them by type string and routes show
 * and hide through them, broadcasting SHOW and HIDE events carrying the type. AppModule.Hide and
 * Destroy call back in to dispatch and unregister.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ModuleManager
{
	private static Dictionary<string, AppModule> _modules = new Dictionary<string, AppModule>();
	private static EventDispatcher _dispatcher = new EventDispatcher();

	public static void Show(string type, object data = null)
	{
		AppModule module;
		// The null check also catches a cached module whose object Unity has destroyed.
		if (!_modules.TryGetValue(type, out module) || module == null)
		{
			GameObject go = UnityEngine.Object.Instantiate(ResourceManager.GetResource(AssetPathUtil.GetUI(type))) as GameObject;
			go.transform.SetParent(LayerManager.uiLayer, false);
			module = go.GetComponent<AppModule>();
			_modules[type] = module;
			// Init runs once per instance, before its first Show.
			module.Init(type);
		}
		module.Show(data);
		// SHOW is dispatched after the module's own OnShow.
		DispathcEvent(ModuleEvent.SHOW, type);
	}

	public static void Hide(string type)
	{
		AppModule module;
		if (_modules.TryGetValue(type, out module) && module != null)
			module.Hide();
	}

	public static void HideAll()
	{
		// A copy guards against HIDE listeners changing the dictionary mid-loop.
		foreach (AppModule module in new List<AppModule>(_modules.Values))
		{
			if (module != null && !module.IsHide)
				module.Hide();
		}
	}

	public static void DestroyAll()
	{
		// A copy is required because each Destroy calls Remove on this dictionary.
		foreach (AppModule module in new List<AppModule>(_modules.Values))
		{
			if (module != null)
				module.Destroy();
		}
		_modules.Clear();
	}

	public static bool IsShow(string type)
	{
		AppModule module;
		return _modules.TryGetValue(type, out module) && module != null && !module.IsHide;
	}

	internal static void Remove(string type)
	{
		_modules.Remove(type);
	}

	public static void AddEventListener(string type, Action<BaseEvent> listener)
	{
		_dispatcher.AddEventListener(type, listener);
	}

	public static void RemoveEventListener(string type, Action<BaseEvent> listener)
	{
		_dispatcher.RemoveEventListener(type, listener);
	}

	public static void DispathcEvent(string type, object obj = null)
	{
		_dispatcher.DispatchEvent(type, obj);
	}
}
