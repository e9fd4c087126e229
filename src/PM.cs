using UnityEngine;
using PathologicalGames;

/// <summary>
/// Essentially Pool Manager Plugin wrapper.
/// </summary>
public class PM : MonoBehaviour
{
	#region code
	
	/// <summary>
	/// Respawn prefab from exisitng pool.
	/// </summary>
	/// <returns>The new spawned GameObject</returns>
	public static GameObject spawn (string poolName, GameObject prefab)
	{
		// The pool named poolName must already exist, because the Pools indexer is used without a
		// ContainsKey check.
		return PoolManager.Pools[poolName].Spawn (prefab.transform).gameObject;
	}

	// Variables
	public static bool isRunTest = true;

	#endregion

	#region general
	
	/// <summary>
	/// Deswpawn the specified prefab.
	/// </summary>
	/// <param name="prefab">Prefab.</param>
	public static void deSpawn (string poolName, GameObject prefab)
	{
		// Spawned verifiy is done to avoid deSpawn errors inside pool manager .. in case the prefabs is despawned again ..
		if (isSpawned (poolName, prefab))
		{
			PoolManager.Pools[poolName].Despawn (prefab.transform);
		}
	}

	/// <summary>
	/// Deswpawns all prefabs in the pool.
	/// </summary>
	public static void deSpawnAll (string poolName)
	{
		PoolManager.Pools[poolName].DespawnAll ();
	}

	/// <summary>
	/// Determines whether prefab is in pool or not.
	/// </summary>
	/// <returns><c>true</c> if this instance is spawned; otherwise, <c>false</c>.</returns>
	public static bool isSpawned (string poolName, GameObject prefab)
	{
		return PoolManager.Pools[poolName].IsSpawned(prefab.transform);
	}

	#endregion

	#region running tests
	
	/// <summary>
	/// A diagnostic that logs whether the pool exists and whether the instance is spawned. It does
	/// nothing unless isRunTest is set.
	/// </summary>
	static void runTest (string poolName, GameObject prefab)
	{
		if (isRunTest) 
		{
			// Check for pool
			if (PoolManager.Pools.ContainsKey (poolName)) 
			{
				log ("pool manager contains the pool: " + poolName);
				
				// Check for spawned prefabs
				if (prefab != null)
				{
					// Both branches log the same text, so the log cannot tell spawned from not
					// spawned.
					if (PoolManager.Pools [poolName].IsSpawned (prefab.transform)) {
						log ("pool " + poolName + " has the item " + prefab.ToString ());
					} else {
						log ("pool " + poolName + " has the item " + prefab.ToString ());
					}
				}
				
			} else {
				log ("pool manager NOT contains the pool: " + poolName);
			}
		}
	}

	#endregion

    #region logs
	
	static void log (string info)
	{
		MasterDebug.log ("PM: "+info);
	}
	
	#endregion
}
