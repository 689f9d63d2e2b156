using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools of inactive instances, keyed by the prefab's name. A spawn from an empty pool makes a new
/// instance, so it never returns null for a pool that was created.
/// </summary>
public static class ObjectPool
{
	static Dictionary<string, GameObject> m_prefabs = new Dictionary<string, GameObject>();
	static Dictionary<string, Stack<GameObject>> m_pools = new Dictionary<string, Stack<GameObject>>();
	static Dictionary<GameObject, string> m_spawned = new Dictionary<GameObject, string>();

	public static void CreatePool<T>(GameObject prefab, int count, bool flag) where T : Component
	{
		m_prefabs[prefab.name] = prefab;
		Stack<GameObject> pool = new Stack<GameObject>();
		m_pools[prefab.name] = pool;
		for (int i = 0; i < count; i++)
		{
			GameObject instance = Object.Instantiate(prefab);
			instance.SetActive(false);
			m_spawned[instance] = prefab.name;
			pool.Push(instance);
		}
	}

	public static T Spawn<T>(string name, Vector3 pos) where T : Component
	{
		Stack<GameObject> pool = m_pools[name];
		GameObject instance = null;
		while (instance == null && pool.Count > 0)
			instance = pool.Pop();
		if (instance == null)
		{
			instance = Object.Instantiate(m_prefabs[name]);
			m_spawned[instance] = name;
		}
		instance.transform.position = pos;
		instance.SetActive(true);
		return instance.GetComponent<T>();
	}

	/// <summary>
	/// An object that no pool made is destroyed instead.
	/// </summary>
	public static void Recycle<T>(T obj) where T : Component
	{
		string name;
		if (!m_spawned.TryGetValue(obj.gameObject, out name))
		{
			Object.Destroy(obj.gameObject);
			return;
		}
		obj.gameObject.SetActive(false);
		if (!m_pools[name].Contains(obj.gameObject))
			m_pools[name].Push(obj.gameObject);
	}
}
