using System.Linq;

public partial class WaypointsManager
{
	// The enemy stops of the loaded stage, in hierarchy order.
	public void GetWaypointsEnemiesStage()
	{
		this.waypointsEnemies.Clear();
		if (StageInfo.instance != null)
		{
			this.waypointsEnemies.AddRange(StageInfo.instance.GetComponentsInChildren<Waypoint>().Where(w => w.type == Waypoint.Type.Enemy));
		}
	}
}
