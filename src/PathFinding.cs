using System.Collections.Generic;
using UnityEngine;
//A* Search implemented for HexGrid

//Path object used to store individual information of a hexagon 
public class Path : System.IComparable<Path> {
    //Stores values of current Column and Row
    public int CurrentRow;
    public int CurrentCol;
    //Stores the parent Column and Row (Where the algorithm came from)
    public int ParentRow;
    public int ParentCol;
    //G = distance from current -> parent + distance from parent -> start
    public int TravelCost;
    //H = estimated distance to finish from current
    public int DistFromFin;
    //F = G + H
    public int TotalCost;

    //Constructor to set data of path when creating a new path object
    public Path(int NewCurrentRow, int NewCurrentCol, int NewTravelCost, int NewDistFromFin, int NewParentRow, int NewParentCol) {
        // The constructor takes row before column, while the grid array is indexed [col, row].
        CurrentRow = NewCurrentRow;
        CurrentCol = NewCurrentCol;

        TravelCost = NewTravelCost;
        DistFromFin = NewDistFromFin;

        ParentCol = NewParentCol;
        ParentRow = NewParentRow;

        // F is fixed here. Changing TravelCost or DistFromFin later does not update it.
        TotalCost = TravelCost + DistFromFin;
    }

    //Comparison interface to easily compare two paths
    public int CompareTo(Path Other) {
        if (Other == null) {
            return 1;
        }
        // Sorting is ascending by F, so the cheapest node ends up at index 0. A null entry sorts
        // first.
        return TotalCost - Other.TotalCost;
    }

}

//Path Finding Class
public class PathFinder : MonoBehaviour {
    #region Variables
    /// <summary>
    /// A waypoint counts as reached within 0.5 units. Black hole capture uses five times this,
    /// which is 2.5 units.
    /// </summary>
    private float DistanceToWaypoint = .5f;
    private float Speed;
    List<Path> PathOpen;
    List<Path> PathClosed;
    public List<Path> PathFinal;
    public GameObject Grid, LastHex;
    private int GridSizeRow, GridSizeCol, StartCol, StartRow;
    public int Waypoint;


    public Vector3 AtomMoveVector;
    public bool BlackHoleBound;
    private Transform BlackHoleLocation;

    private bool AdjustHeight;
    #endregion
    #region Initialization
    private void Awake() {
        //Sets all starting variables required for the ability to traverse the grid
        PathOpen = new List<Path>();
        PathClosed = new List<Path>();
        PathFinal = new List<Path>();
        Speed = gameObject.GetComponent<Atom>().Speed;

        Grid = GameObject.Find("Grid");
        // LastHex starts at the grid's start hex, so the first SetPath plans from the start.
        LastHex = Grid.GetComponent<GridController>().StartHex;
        GridSizeCol = Grid.GetComponent<GridController>().GridColumns;
        GridSizeRow = Grid.GetComponent<GridController>().GridRows;

        StartCol = Grid.GetComponent<GridController>().StartCol;
        StartRow = Grid.GetComponent<GridController>().StartRow;

        //Finds the atoms current path
        SetPath();

        BlackHoleBound = false;
        AdjustHeight = true;
    }
    #endregion
    #region Movement
    private void FixedUpdate() {
        //Refreshes position and calculates movement towards objective
        AtomMovement();
        Speed = gameObject.GetComponent<Atom>().SpeedReturn();
    }

    private void OnTriggerEnter(Collider HexagonGrid) {
        //Checks for collision with hexagon objects
        if (HexagonGrid.gameObject.layer == 9 || HexagonGrid.gameObject.layer == 10) {
            LastHex = HexagonGrid.gameObject;
        }
    }

    #endregion
    /** Uses the A* algorithm to calculate a path for the atoms to travel towards the end node
     * 1. Takes a starting position and begins to analyze the surrounding nodes using a cost function f(n) = d(n) + h(n)
     *      a. d(n) is the accumulation of previous nodes and travel distance [start --> current]
     *      b. h(n) is the estimated distance from current node --> end node
     * 2. Once the surrounding nodes are analyzed, it moves to the next lowest cost node (where f(n) is calculated again for each surrounding node)
     * **/
    #region Path Activity
    public bool CheckPath(int Col, int Row) {
        //Checks Paths before placement
        PathOpen = new List<Path>();
        PathClosed = new List<Path>();

        Grid = GameObject.Find("Grid");
        GridSizeCol = Grid.GetComponent<GridController>().GridColumns;
        GridSizeRow = Grid.GetComponent<GridController>().GridRows;
        StartCol = Grid.GetComponent<GridController>().StartCol;
        StartRow = Grid.GetComponent<GridController>().StartRow;

        //Applies behavior to the hex for before placing 
        Grid.GetComponent<GridController>().Grid[Col, Row].GetComponent<HexagonComponent>().gameObject.tag = "Placement_Taken";

        //Tests the path of the atoms given the theroeical placement of the tower 
        bool PathCheck = FindPath(StartRow, StartCol);
        //Returns hex back to base state after check complete
        Grid.GetComponent<GridController>().Grid[Col, Row].GetComponent<HexagonComponent>().gameObject.tag = "Placement_Open";
        // This uses the same lists as the unit's own route search, so they are emptied for the
        // next call.
        PathClosed.Clear();
        PathOpen.Clear();

        return PathCheck;
    }

    private void FinalPathCreation() {
        //Loops through all nodes and destroys unneccessary parent nodes that lead away from destination to start
        PathClosed.Sort();
        PathClosed.Reverse();

        foreach (Path PathNode in PathClosed) {
            // DistFromFin of 0 marks a goal hex.
            if (PathNode.DistFromFin == 0) {
                PathFinal.Add(PathNode);
            }
        }

        // If the search reached no goal hex, the unit is treated as having reached its target.
        if (PathFinal.Count == 0) {
            gameObject.GetComponent<Atom>().TargetReached();
            return;
        } else {
            Path Parent = FindHexParent(PathFinal[PathFinal.Count - 1]);
            while (Parent != null) {
                PathFinal.Add(Parent);
                // The start node is its own parent, so reaching it ends the walk back.
                if (Parent.ParentCol == Parent.CurrentCol && Parent.ParentRow == Parent.CurrentRow) {
                    break;
                }
                Parent = PathClosed.Find(Hex => Hex.CurrentCol == Parent.ParentCol && Hex.CurrentRow == Parent.ParentRow);
            }
            // The list was built from goal back to start. Reversing it puts the start at index 0.
            PathFinal.Reverse();
            PathClosed.Clear();
        }
    }

    private Path FindHexParent(Path HexParent) {
        //Finds the parent node of the current node
        foreach (Path HexCheck in PathClosed) {
            if (HexCheck.CurrentCol == HexParent.ParentCol && HexCheck.CurrentRow == HexParent.ParentRow) {
                return HexCheck;
            }
        }
        return null;
    }

    #endregion

    //Resets the path based on the new last hex
    #region Path Setting
    public void SetPath() {
        //Set'er up for the find'er up
        int last_col = LastHex.GetComponent<HexagonComponent>().Column, last_row = LastHex.GetComponent<HexagonComponent>().Row;
        int next_col = 0, next_row = 0;
        // This remembers the hex the unit was heading to before the route is rebuilt. It only
        // applies when the old route had more than one entry.
        if (PathFinal.Count > 1) { next_col = PathFinal[Waypoint].CurrentCol; next_row = PathFinal[Waypoint].CurrentRow; }
        PathFinal.Clear();
        Waypoint = 0;
        FindPath(LastHex.GetComponent<HexagonComponent>().Row, LastHex.GetComponent<HexagonComponent>().Column);
        FinalPathCreation();
        // If the new route begins at the current hex and then heads to the same next hex, the
        // first entry is dropped. This stops the unit from turning back to the centre of the
        // current hex.
        if (PathFinal.Count > 1 && PathFinal[0].CurrentCol == last_col && PathFinal[0].CurrentRow == last_row && PathFinal[1].CurrentCol == next_col && PathFinal[1].CurrentRow == next_row) {
            PathFinal.RemoveAt(0);
        }

    } 
    #endregion

    #region Atom Movement
    private void AtomMovement() {
        //Black Hole gravity function takes priority in movement
        if (BlackHoleBound) {
            if (AdjustHeight) {
                //sets height so black hole is directly underneath atom
                AdjustHeight = false;
                // The unit is raised 6 units only once, because AdjustHeight is cleared first.
                transform.position += new Vector3(0f, 6f, 0f);
            }
            // A destroyed black hole compares equal to null in Unity, so its removal kills the
            // unit.
            if (BlackHoleLocation == null) {
                //destroys atoms if black hole has been removed
                gameObject.GetComponent<Atom>().BlackHoleDeath();
            } else {
                //If the black hole is still in place, atoms move towards it
                AtomMoveVector = BlackHoleLocation.position - transform.position;
                // Black hole pull moves at a fixed 65 units per second and ignores the unit's
                // Speed.
                transform.Translate(AtomMoveVector.normalized * Time.deltaTime * 65f);
                if (AtomMoveVector.magnitude <= DistanceToWaypoint * 5) {
                    gameObject.GetComponent<Atom>().BlackHoleDeath();
                }
            }
        } else {
            //normal atom movement
            AtomMoveVector = (Grid.GetComponent<GridController>().Grid[PathFinal[Waypoint].CurrentCol, PathFinal[Waypoint].CurrentRow].GetComponent<HexagonComponent>().Center + new Vector3(0, 2, 0)) - transform.position;
            if (AtomMoveVector.magnitude <= DistanceToWaypoint) {
                Waypoint++;
                if (Waypoint >= PathFinal.Count) {
                    gameObject.GetComponent<Atom>().TargetReached();
                }
            }
            transform.Translate(AtomMoveVector.normalized * Time.deltaTime * Speed);
        }
    }

    public void BlackHoleImpact(Transform BlackHoleIn) {
        //Locks atom into black hole movement
        BlackHoleBound = true;
        BlackHoleLocation = BlackHoleIn;
        GetComponent<Animator>().Play("BlackHoleAtomDeath");
    }
    #endregion

    //Checks the neighboring hexagon for possible path
    #region Hex Checking
    private void HexNeighborCheck(int Col, int Row, int ColOffset, int RowOffset) {
        //Comparison variables and checks
        bool AddPath = true;
        int CurrentCost;
        int CurrentDist;

        //Checks the previous hexagon currency for determining the current travel cost of the next neighbor
        if (PathClosed.Count >= 1) {
            // Each step costs 14 on top of the G of the last closed node, which is the node being
            // expanded. For example, expanding a node with G 28 gives its neighbours G 42.
            CurrentCost = PathClosed[PathClosed.Count - 1].TravelCost + 14;
        } else {
            CurrentCost = 14;
        }
        //Retrieves the estimated distance to finish from the current node
        CurrentDist = Grid.GetComponent<GridController>().Grid[Col + ColOffset, Row + RowOffset].GetComponent<HexagonComponent>().DistanceFromTarg;

        //Checks that the node has not been evaluated before 
        foreach (Path PathNode in PathOpen) {
            if (PathNode.CurrentRow == Row + RowOffset && PathNode.CurrentCol == Col + ColOffset) {
                AddPath = false;
                // A cheaper route to a hex already on the open list becomes its route.
                if (CurrentCost < PathNode.TravelCost) {
                    PathNode.TravelCost = CurrentCost;
                    PathNode.TotalCost = CurrentCost + PathNode.DistFromFin;
                    PathNode.ParentRow = Row;
                    PathNode.ParentCol = Col;
                }
            }
        }
        foreach (Path PathNode in PathClosed) {
            if (PathNode.CurrentRow == Row + RowOffset && PathNode.CurrentCol == Col + ColOffset) {
                AddPath = false;
            }
        }

        //Adds node to open list for analyzing and adding to final path
        if (AddPath) {
            // Arguments are in row, column order. The current hex is recorded as the parent.
            PathOpen.Add(new Path(Row + RowOffset, Col + ColOffset, CurrentCost, CurrentDist, Row, Col));
        }

    }
    #endregion
    #region Path Calculation
    public bool FindPath(int Row, int Col) {
        #region Hexagon Node Search
        //Even rows and Odd Rows don't search the same nodes
        //Checks for Activation
        if (Col + 1 <= GridSizeCol - 1) {
            // Hexes tagged "Placement_Taken" are blocked. Every neighbour is bounds-checked before
            // the grid is indexed.
            if (Grid.GetComponent<GridController>().Grid[Col + 1, Row].GetComponent<HexagonComponent>().tag != "Placement_Taken") {
                HexNeighborCheck(Col, Row, 1, 0);
            } 
        }
        if (Row + 1 <= GridSizeRow - 1) {
            if (Grid.GetComponent<GridController>().Grid[Col, Row + 1].GetComponent<HexagonComponent>().tag != "Placement_Taken") {
                HexNeighborCheck(Col, Row, 0, 1);
            }
        }
        if (Row - 1 >= 0) {
            if (Grid.GetComponent<GridController>().Grid[Col, Row - 1].GetComponent<HexagonComponent>().tag != "Placement_Taken") {
                HexNeighborCheck(Col, Row, 0, -1);
            }
        }
        if (Col - 1 >= 0) {
            if (Grid.GetComponent<GridController>().Grid[Col - 1, Row].GetComponent<HexagonComponent>().tag != "Placement_Taken") {
                HexNeighborCheck(Col, Row, -1, 0);
            }
        }
        // Every hex checks four side neighbours. Odd rows add the two diagonals at column - 1, and
        // even rows add the two at column + 1.
        if (Row % 2 == 1) {
            //Checks for odd rows

            if (Col - 1 >= 0 && Row - 1 >= 0) {
                if (Grid.GetComponent<GridController>().Grid[Col - 1, Row - 1].GetComponent<HexagonComponent>().tag != "Placement_Taken") {
                    HexNeighborCheck(Col, Row, -1, -1);
                }
            }
            if (Col - 1 >= 0 && Row + 1 <= GridSizeRow - 1) {
                if (Grid.GetComponent<GridController>().Grid[Col - 1, Row + 1].GetComponent<HexagonComponent>().tag != "Placement_Taken") {
                    HexNeighborCheck(Col, Row, -1, 1);
                }
            }

        } else {
            //Checks for even rows
            if (Col + 1 <= GridSizeCol - 1 && Row + 1 <= GridSizeRow - 1) {
                if (Grid.GetComponent<GridController>().Grid[Col + 1, Row + 1].GetComponent<HexagonComponent>().tag != "Placement_Taken") {
                    HexNeighborCheck(Col, Row, 1, 1);
                }
            }
            if (Col + 1 <= GridSizeCol - 1 && Row - 1 >= 0) {
                if (Grid.GetComponent<GridController>().Grid[Col + 1, Row - 1].GetComponent<HexagonComponent>().tag != "Placement_Taken") {
                    HexNeighborCheck(Col, Row, 1, -1);
                }
            }
        }
        #endregion
        //After listing all nodes, sorts through the list to find the lowest cost node
        if (PathClosed.Count == 0) {
            // The start node is added only after its neighbours are scanned, so those neighbours
            // get G 14. It is its own parent, which ends the walk back in FinalPathCreation.
            PathClosed.Add(new Path(Row, Col, 2, Grid.GetComponent<GridController>().Grid[Col, Row].GetComponent<HexagonComponent>().DistanceFromTarg, Row, Col));
        }
        PathOpen.Sort();
        //End of the path checker
        if (PathOpen.Count == 0) {
            // An empty open list means no route is left, for example when placements wall off the
            // goal.
            return false;
        }

        int initial_count = PathClosed.Count;
        // The cheapest open node moves to the closed list and becomes the node expanded on the
        // next recursive call.
        PathClosed.Add(PathOpen[0]);
        PathOpen.RemoveAt(0);
        int closed_count = PathClosed.Count;

        //Found the path, add to final list
        if (PathClosed[PathClosed.Count - 1].DistFromFin > 0) {
            if (PathOpen.Count > 0 || initial_count < closed_count) {
                // Each expanded hex adds one recursive call, so stack depth grows with the number
                // of hexes expanded.
                FindPath(PathClosed[PathClosed.Count - 1].CurrentRow, PathClosed[PathClosed.Count - 1].CurrentCol);
                // Success is decided by whether the last closed node is a goal hex.
                if (PathClosed[PathClosed.Count - 1].DistFromFin == 0) {
                    return true;
                }
                return false;
            } else {
                return false;
            }
        } else {
            // Clearing the open list here matters, because SetPath starts a new search without
            // clearing it.
            PathOpen.Clear();
            return true;
        }
    } 
    #endregion

    //Used to find the distance of the current path to the waypoint for atoms
    #region PathFindign functions
    public int HexDistanceFromObjective() {
        // This counts the hexes left, including the one being moved to. For example, 6 entries
        // with Waypoint 2 gives 4.
        return PathFinal.Count - Waypoint;
    } 
    #endregion
}
