/*
 * Spawns a route prefab for one zombie and passes that zombie to the route's MoveOnCurve component
 * by message.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class ZombieRoute : MonoBehaviour
{
	private GameObject route;

	private Component sender;

	private GameObject zombieObj;

	public ZombieRoute()
	{
	}

	public virtual void InitRoute(ZombieMainList.ZombieNormal obj)
	{
		this.route = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Route", typeof(GameObject)));
		this.sender = this.route.GetComponent("MoveOnCurve");
		// SendMessage needs a SetZombieNormal receiver on the route object.
		this.sender.SendMessage("SetZombieNormal", obj);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
