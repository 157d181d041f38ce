/*
 * Builds a column-by-row array of scene hexes found by names of the form "(column,row)", records
 * the flagged start and finish hexes, then gives each found hex its rounded-up distance to the
 * finish. Missing names simply leave that cell null.
 */
using UnityEngine;

public class GridController : MonoBehaviour {

	public int GridColumns;
	public int GridRows;
	public GameObject[,] Grid;
	GameObject Hexagon; 
	public int Targets;
	public int StartLocations;
	public GameObject FinishHex;
	public int TargetRow;
	public int TargetCol;
	public GameObject StartHex;
	public int StartRow;
	public int StartCol;

	void Awake () {
		// Sizes come from the public fields, so they must be set before Awake runs.
		Grid = new GameObject[GridColumns, GridRows];
		for (int i = 0; i < GridColumns; i++) {//for each columns
			for (int k =  0; k < GridRows; k++) {//for each row
				Hexagon = GameObject.Find("(" + i + "," + k + ")");
				if (Hexagon != null)
				{
					// If several hexes carry the flag, the last one scanned is kept.
					if (Hexagon.GetComponent<HexagonComponent>().TargetDestination == true) {
						TargetRow = k;
						TargetCol = i;
						FinishHex = Hexagon;
					}
					if (Hexagon.GetComponent<HexagonComponent>().StartHex == true) {
						StartRow = k;
						StartCol = i;
						StartHex = Hexagon;
					}
					Grid[i, k] = Hexagon;//store needed hexes
				}
			}
		}
		// Runs as a separate pass because it needs the finish cell found by the first pass.
		for (int i = 0; i < GridColumns; i++) {//for each column
			for (int k = 0; k < GridRows; k++) {//each row
				if (Grid[i, k] == null)
					continue;
				float dist = Vector3.Distance(Grid[i, k].GetComponent<HexagonComponent>().gameObject.renderer.bounds.center, Grid[TargetCol, TargetRow].GetComponent<HexagonComponent>().gameObject.renderer.bounds.center);//find distance from target
				// For example, a distance of 2.3 becomes 3, while the finish hex itself gets 0.
				int distInt = Mathf.CeilToInt(dist);
				Grid[i, k].GetComponent<HexagonComponent>().Distance(distInt);//calculate distance from target for each hex
			}
		}
	}
}
