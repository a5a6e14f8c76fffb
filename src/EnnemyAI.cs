/*
 * Moves this object every frame, either toward the target or around a loop of four waypoints.
 * Update measures the target's offset on the x and z axes. When both offsets are under 5 units, it
 * chases the target. Otherwise selectWaypoint steers toward the waypoint indexed by nextWaypoint.
 * It advances the index once the enemy is within 1 unit on x and z, and wraps from the fourth
 * waypoint back to the first.
 */
using UnityEngine;

public class EnnemyAI : MonoBehaviour {

	public Transform target;

	int moveSpeed = 3;
	int rotationSpeed = 3;

	Vector3 lookDir;

	float offsetX;
	float offsetZ;
	int waypointCycle;

	public Transform waypoint1;
	public Transform waypoint2;
	public Transform waypoint3;
	public Transform waypoint4;

	/// <summary>
	/// Index 0 to 3 of the waypoint being followed. It starts at 0 and keeps its place while the
	/// enemy chases.
	/// </summary>
	int nextWaypoint;
	Vector3 waypointToGo;

	void Start () {

	}
	

	void Update () {

		offsetX=target.transform.position.x-transform.position.x;
		offsetZ=target.transform.position.z-transform.position.z;

		// The test is a square box, not a circle: a target 4 units off on both x and z (about 5.66
		// away) still counts as close.
		if(Mathf.Abs(offsetX)<5 && Mathf.Abs(offsetZ)<5){

			// Y is zeroed so the enemy only turns about its vertical axis, even when the target is
			// higher or lower.
			lookDir = new Vector3 (target.transform.position.x-transform.position.x,0, target.transform.position.z-transform.position.z);
			// Slerp by rotationSpeed * deltaTime covers a fraction of the remaining angle each
			// frame, 0.05 at 60 fps, so the turn eases in.
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(lookDir), rotationSpeed * Time.deltaTime);
			// Movement follows the current facing, not the direct line to the target, so the path
			// curves while the turn catches up.
			transform.position += transform.forward * moveSpeed * Time.deltaTime;

		} else {

			selectWaypoint ();
		}
	}

	void selectWaypoint () {

		switch (nextWaypoint){
		case 0:
			waypointToGo=waypoint1.transform.position-transform.position;
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(waypointToGo), rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * moveSpeed * Time.deltaTime;
			// Arrival ignores height, so a waypoint placed above or below the enemy still counts
			// as reached.
			if(Mathf.Abs(waypoint1.transform.position.x-transform.position.x)<1 && Mathf.Abs(waypoint1.transform.position.z-transform.position.z)<1){
				nextWaypoint++;
			}
			break;

		case 1:
			waypointToGo=waypoint2.transform.position-transform.position;
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(waypointToGo), rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * moveSpeed * Time.deltaTime;
			if(Mathf.Abs(waypoint2.transform.position.x-transform.position.x)<1 && Mathf.Abs(waypoint2.transform.position.z-transform.position.z)<1){
				nextWaypoint++;
			}
			break;

		case 2:
			waypointToGo=waypoint3.transform.position-transform.position;
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(waypointToGo), rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * moveSpeed * Time.deltaTime;
			if(Mathf.Abs(waypoint3.transform.position.x-transform.position.x)<1 && Mathf.Abs(waypoint3.transform.position.z-transform.position.z)<1){
				nextWaypoint++;
			}
			break;

		case 3:
			waypointToGo=waypoint4.transform.position-transform.position;
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(waypointToGo), rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * moveSpeed * Time.deltaTime;
			if(Mathf.Abs(waypoint4.transform.position.x-transform.position.x)<1 && Mathf.Abs(waypoint4.transform.position.z-transform.position.z)<1){
				nextWaypoint=0;
			}
			break;
		default:
			break;
		}
	}
}
