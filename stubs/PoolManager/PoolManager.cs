// Stand-in for the Pool Manager plug-in's registry (PathologicalGames.PoolManager), plain: the
// scene's SpawnPool components add themselves here under their poolName when they wake and leave
// when destroyed.
using System.Collections.Generic;

namespace PathologicalGames
{
	public static class PoolManager
	{
		/// <summary>Pools by name; the indexer throws KeyNotFoundException for a pool not in the scene.</summary>
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}
}
