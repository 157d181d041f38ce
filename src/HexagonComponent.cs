using UnityEngine;

public class HexagonComponent : MonoBehaviour {
	
	public int Column, Row, HCost, DistanceFromTarg;//hexagon grid location, HCost of hexagon for heat, and distance from target
	public Vector3 Center;//coordinates of center of hexagon
	public float RegenPercentage, RegenTick;//regenetation percentage and timer
	public bool StartHex, TargetDestination, Wall, RegenerationHex, SpeedHex, SplittingHex, UnusableHex;

	// Use this for initialization
	void Start () {

		string Name = gameObject.name.TrimStart ('(');
		string tempName = Name;
		// Row is the text after the last comma, so "(3,12)" gives 12.
		tempName = tempName.Substring (tempName.LastIndexOf (',')).Trim (',', ')');//get Row information
		// Column is taken from the first two characters only, so "(3,12)" gives "3," trimmed to 3;
		// a three-digit column would be cut short.
		Name = Name.Substring (0, 2).Trim (',');//get column
		Column = int.Parse (Name);
		Row = int.Parse (tempName);
		Center = gameObject.renderer.bounds.center;
		HCost = 2;
		if (TargetDestination == true) {
			gameObject.layer = 10;
		}
		if (StartHex == true) {
			gameObject.layer = 10;
		}
		// Wall runs after the start and target checks, so its layer 11 overrides their layer 10.
		if (Wall == true) {//set tag of wall locations and layers
			gameObject.tag = "Placement_Taken";
			gameObject.layer = 11;
		}
		// Only one tag is kept: if several type flags are set, the last matching check decides the
		// tag.
		if (RegenerationHex == true) {
			gameObject.tag = "RegenerationHex";
		}
		if (SpeedHex == true) {
			gameObject.tag = "SpeedHex";
		}
		if (SplittingHex == true) {
			gameObject.tag = "SplitHex";
		}
		if (UnusableHex == true) {
			gameObject.tag = "UnusableHex";
		}
	}
	public void Distance(int Dist)//quick distance access
	{
		DistanceFromTarg = Dist;
	}
	//Hexagons know where they are in the global grid
}
