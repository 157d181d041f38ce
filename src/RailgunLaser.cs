/*
 * Sets up the child line renderer as a beam from the origin to 20000 units along Z, hidden until
 * ToggleLaser shows it.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class RailgunLaser : MonoBehaviour {

	private LineRenderer Laser;
	
	void Start()
	{
		Laser = GetComponent<LineRenderer>();
		Laser.SetPosition(0, new Vector3(0,0,0));
		Laser.SetPosition(1, new Vector3(0,0,20000));
		Laser.enabled = false;
	}
	
	public void ToggleLaser(bool LaserStatus)
	{
		Laser.enabled = LaserStatus;
	}
}
