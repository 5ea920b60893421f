/*
 * Places marker objects at the highest vertices of this object's mesh, then adds a midpoint marker
 * between each marker and a nearby marker just before it in creation order. FindPoints drives the
 * whole pass and can be rerun, because it first destroys the two groups a previous run built.
 * Center placement parses the index out of each marker's name, so that naming must stay.
 */
using UnityEngine;

public class ModelConverter : MonoBehaviour {

	GameObject groupObj;
	GameObject groupCenterObj;
	
	public GameObject pointPrefab;
	public GameObject centerPrefab;
	
	public float objY = 0;
	public float centerY = 0;

	void Start () {
	}
	
	void Update () {
	}

	public void FindPoints(){
		if(groupObj){
			DestroyImmediate(groupObj);
		}
		
		if(groupCenterObj){
			DestroyImmediate(groupCenterObj);
		}
		
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = mesh.vertices;
		int i = 0;
		// Starts below any real height so the first vertex sets the maximum; an empty mesh creates
		// no markers.
		float maxY = float.MinValue;
		
		//najdenie najvyssej daty vertexu
		while (i < vertices.Length) {
			if(maxY < vertices[i].y){
				maxY = vertices[i].y;
			}
			
			i++;
		}
		
		i = 0;
		
		//vytvorenie skupiny
		groupObj = GameObject.CreatePrimitive(PrimitiveType.Cube);
		groupObj.transform.parent = transform;
		DestroyImmediate(groupObj.GetComponent<MeshRenderer>());
		DestroyImmediate(groupObj.GetComponent<BoxCollider>());
		
		int index = 0;
		while (i < vertices.Length) {
			// Requires exact equality with the top height, and skips a vertex within 0.5 units of
			// a marker already placed. index counts only markers created, so names run sphere:0,
			// sphere:1 and so on without gaps.
			if(maxY == vertices[i].y && !FindDuplicate2(groupObj, vertices[i])){
				GameObject point;
				
				if(pointPrefab)
				{
					point = Instantiate(pointPrefab) as GameObject;
				}else{
					point = GameObject.CreatePrimitive(PrimitiveType.Cube);
				}
				
				point.transform.parent = groupObj.transform;
				
				point.transform.position = vertices[i];
				point.name = "sphere:" + index;
				index++;
			}
			
			i++;
		}
		
		//prenastavit vertexy
		groupObj.transform.localPosition = Vector3.zero;
		groupObj.transform.localEulerAngles = Vector3.zero;
		
		//zoznam pre stred medzi cestou
		groupCenterObj = GameObject.CreatePrimitive(PrimitiveType.Cube);
		groupCenterObj.transform.parent = transform;
		DestroyImmediate(groupCenterObj.GetComponent<MeshRenderer>());
		DestroyImmediate(groupCenterObj.GetComponent<BoxCollider>());
		
		foreach (Transform child in groupObj.transform) {
			FindCenter(groupObj, child.gameObject, groupCenterObj);
		}
		
		//nastavit vertexy
		groupCenterObj.transform.localPosition = Vector3.zero;
		groupCenterObj.transform.localEulerAngles = Vector3.zero;
		
		// The objY lift runs after the centers are placed, so centers are computed from unshifted
		// marker positions.
		foreach (Transform child in groupObj.transform) {
			child.position = new Vector3(child.position.x, child.position.y + objY, child.position.z);
		}
	}
	
	void FindDuplicate(GameObject parent, GameObject master){
		if(master.name == "death"){
			return;
		}
		
		Vector3 target = master.transform.localPosition;	//cielovy v strede
		
		foreach (Transform child in parent.transform) {
			if(child != master){
				float dist = Vector3.Distance(target, child.localPosition);
				
				if(dist < 0.5f && child.name != master.name){
					child.gameObject.name = "death";
					Destroy(child.gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// True if any existing child lies within 0.5 units of the given position.
	/// </summary>
	bool FindDuplicate2(GameObject parent, Vector3 masterPosition){
		foreach (Transform child in parent.transform) {
			float dist = Vector3.Distance(masterPosition, child.localPosition);
			
			if(dist < 0.5f){
				return true;
			}
		}
		
		return false;
	}
	
	//razen pitagorovej vety
	void FindCenter(GameObject parent, GameObject master, GameObject gr){
		if(master.name == "death"){
			return;
		}
		
		Vector3 target = master.transform.localPosition;	//cielovy v strede
		
		float low = 10000;
		GameObject nearItem = master;
		foreach (Transform child in parent.transform) {
			if(child != master){
				if(child.name != "death"){
					float dist = Vector3.Distance(target, child.localPosition);
					
					int cInt = int.Parse(child.name.Split(':')[1]);
					int mInt = int.Parse(master.name.Split(':')[1]);
					
					if(dist < low && dist != 0 && cInt < mInt && Mathf.Abs(cInt - mInt) < 3){
						low = dist;
						nearItem = child.gameObject;
					}
				}
			}
		}
		
		//ak sa nenasiel ziaden vrchol, tak nepokracuj a vrat
		if(low == 10000){
			return;
		}
		
		float angleXZRadius = Mathf.Atan2(master.transform.position.z - nearItem.transform.position.z, master.transform.position.x - nearItem.transform.position.x);

		GameObject point;
		if(centerPrefab)
		{
			point = Instantiate(centerPrefab) as GameObject;
		}else{
			point = GameObject.CreatePrimitive(PrimitiveType.Cube);
			point.transform.localScale = new Vector3(1, 1, 3);
		}
		
		point.transform.localPosition = 
			new Vector3(master.transform.localPosition.x
			- (Mathf.Cos(angleXZRadius) * low) / 2
							, master.transform.localPosition.y + centerY, 
			master.transform.localPosition.z 
			- (Mathf.Sin(angleXZRadius) * low) / 2);
		
		// Points the center marker along the direction from the near marker to the master.
		Quaternion rotation = Quaternion.LookRotation (master.transform.position - nearItem.transform.position, Vector3.up);
        point.transform.rotation = rotation;

		point.transform.parent = gr.transform.transform;
	}
}
