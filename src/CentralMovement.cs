//// This code handle the movement in a world/play zone, the availible space and it's cells
//// It supply functions to move objects in this zone based on grid movement
//// This script also have a pair (int, int) to V3 converter and V3 to pair converter



using UnityEngine;


//Class providing function pointer for V3 pairs converter
public  class CentralMovement : MonoBehaviour {

	//Delegates to grind which function uses to convert V3 to pair and pair to V3
	public delegate Vector3 PairToV3(Pair p);
	public delegate Pair V3ToPair(Vector3 v);
	public static float xSize=0.4f;
	public static float ySize=0.4f;


	#region non-static
	//Contains a map of the World/play zone, true if there is something there
	[HideInInspector]
	public bool[,] map;
	//Contains a map of the World/play zone containing a reference to the object in combination with 'map'
	[HideInInspector]
	public GameObject[,] objects;
	//Number of cell in the X direction and Y direction
	[HideInInspector]
	public int N, M;
	
	//Boundaries of the zone
	public int left, right, up, down;
	
	//Possible Function pointer VAR
	public PairToV3 GetCoords;
	public V3ToPair GetPairFromV3;

	public static CentralMovement instance;



	void Awake(){
		instance=this;
		Initialize();
		GetCoords=Orthogonal_GetCoords;
		GetPairFromV3=Orthogonal_GetPairFromV3;
	}
	
	
	//Initialize Position and object Map
	public void Initialize(){
		// Cells include both boundaries: left -2, right 2 and size 0.4 gives (4+0.4)/0.4 = 11
		// columns.
		N=(int)((right-left+xSize)/xSize);
		M=(int)((up-down+ySize)/ySize);
		map=new bool[N,M];
		objects=new GameObject[N,M];
	}
	
	//Convert a X coordinate to an map coordinate
	public int GetXCoord(float x){
		// Truncation rounds toward zero, so positions just below left or down map to cell 0 rather
		// than a negative index.
		return (int)((x-left)/xSize);
	}
	
	//Convert a Y coordinate to an Map Coordinate
	public int GetZCoord(float y){
		return (int)((y-down)/ySize);
	}
	
	//Convert a V3 into an Cell Coordinate
	public Pair Orthogonal_GetPairFromV3(Vector3 pos){
		// Same mapping as GetXCoord and GetZCoord; positions outside the bounds give indices
		// outside the arrays.
		return new Pair((int) ((pos.x-left)/xSize),(int) ((pos.y-down)/ySize));
	}
	
	//Update the map of the zone from an old Cell(il, jl) to a new one (ic, jc), no object reference
	public void UpdatePosition(int ic, int jc, int il, int jl){
		// Clear the old cell before filling the new one, so a move onto the same cell leaves it
		// occupied.
		map[il,jl]=false;
		objects[il,jl]=null;
		map[ic,jc]=true;
		// Stores this component's own GameObject, not the moved object; use the overload with who
		// for other objects.
		objects[ic,jc]=gameObject;
	}
	
	//Update the map of the zone from an old Cell(il, jl) to a new one (ic, jc), with object reference
	public void UpdatePosition(int ic, int jc, int il, int jl, GameObject who){
		map[il,jl]=false;
		objects[il,jl]=null;
		map[ic,jc]=true;
		objects[ic,jc]=who;
	}
	
	//Set the position of an object in the map, from a position
	public void SetPosition(float x, float y, GameObject gObject){
		int x_index=(int) ((x-left)/xSize);
		int y_index=(int) ((y-down)/ySize);
		objects[x_index,y_index]=gObject;
		// Passing null clears the cell in both arrays.
		map[x_index,y_index]=gObject!=null;
	}
	#endregion non-static

	
	#region orthogonal
	//From a Cell(int, int) return a Vector3 position in World units
	public Vector3 Orthogonal_GetCoords(Pair pair){
		// Inverse of Orthogonal_GetPairFromV3, returning the cell's lower-left corner.
		return new Vector3(left+xSize*pair.x, down+ySize*pair.y, 0);
	}
	#endregion orthogonal 
}
