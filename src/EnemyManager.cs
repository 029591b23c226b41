using System.Collections.Generic;
using UnityEngine;

// Table of the fighters in the battle; players of the hostile team are the enemies.
public class EnemyManager : MonoBehaviour
{
	public List<Player> table = new List<Player>();
	public int hostileTeam = -1;
	public int destroyedCount;

	public void RemoveFromTable(Player p)
	{
		table.Remove(p);
	}

	public void BecomeEnemy(int team)
	{
		hostileTeam = team;
	}

	public void EnemyBeingDestroyed(Player p)
	{
		destroyedCount++;
		table.Remove(p);
	}
}
