using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene objects of the play scene in static fields: the hero, and the points that enemies and
/// bosses spawn at and roam to. Filled in Awake, before any enemy starts.
/// </summary>
public class StaticStatus_ValneRiaObject : MonoBehaviour {

	public static GameObject player;
	public static List<Vector3> normalMovePoints = new List<Vector3>();
	public static List<Vector3> bossMovePoints = new List<Vector3>();

	[Header("GameObject")]
	public GameObject playerObject;
	public Transform[] normalMovePointObjects;
	public Transform[] bossMovePointObjects;

	void Awake(){
		player = playerObject;
		normalMovePoints = new List<Vector3>();
		foreach(Transform point in normalMovePointObjects){
			normalMovePoints.Add(point.position);
		}
		bossMovePoints = new List<Vector3>();
		foreach(Transform point in bossMovePointObjects){
			bossMovePoints.Add(point.position);
		}
	}
}
