using UnityEngine;

public class Way_Points : MonoBehaviour {
	//object to move towards
	public Transform objectToMoveTowards;
	bool follow=true;//Start turns this off; a custom start node or setCustomStartNode turns it back on
	public PathWay path;//target with this path
	public float speed;//speed moving towards the target
	public float turnSpeed;//turn speed towards the target
	public int currentNodeIndex;//index of the current waypoint
	Transform currentNodeTransform;//to keep track of changing destinations
	public bool isCustomStart;//needed for trains to start somewhere on path it is not necessary for cars,they always start from beginning
	void Start()
	{
		follow=false;
		Debug.Log("TrainWayPointFollow starts");
		if(isCustomStart)	//trains need to start from some other waypoint(not from the beginning waypoint),so they use this to set customStart	
		{
			setCustomStartNode(objectToMoveTowards.gameObject);
		}
		else{
			currentNodeTransform=path.nodes[currentNodeIndex].transform;
		}
	}
	void Update ()
	{
		if(follow)
		{
				//rotate
				float turnStep=Mathf.Clamp01(turnSpeed*Time.deltaTime);
				transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(objectToMoveTowards.position-transform.position),turnStep);
		
				//move towards
				float moveStep=Mathf.Clamp01(speed*Time.deltaTime);
				transform.position+=transform.forward*moveStep;
		
				//just for debugging
				Debug.DrawLine(transform.position,objectToMoveTowards.position,Color.cyan);
	
				checkAndChangeNextNode();
		}
		
	}
	void checkAndChangeNextNode()	//checks if it has reached destination waypoint
	{
		// Advances when within 2 units of the current node, and stops advancing at the last index
		// unless the path is circular.
		if(currentNodeIndex<path.nodes.Length-1 && ((transform.position)-path.nodes[currentNodeIndex].transform.position).magnitude<2f)//if distance from next waypoint is less than 2f, go to next waypoint
		{
			currentNodeIndex++;
			objectToMoveTowards=path.nodes[currentNodeIndex];
		}
		if(path.isCircular && (path.nodes.Length-1)==currentNodeIndex && ((transform.position)-path.nodes[currentNodeIndex].transform.position).magnitude<2f)//if object needs to follow path again and again without stopping
		{
			currentNodeIndex=0;
			objectToMoveTowards=path.nodes[currentNodeIndex];
			currentNodeTransform=path.nodes[currentNodeIndex].transform;
		}
	}
	/// <summary>
	/// Holds the object still until setCustomStartNode turns following back on; the new path needs
	/// at least one node.
	/// </summary>
	public void setNewPath(PathWay path_)//give the object a new pathway
	{
		Debug.Log("setting New Path for"+gameObject.name);
		path=path_;
		currentNodeIndex=0;
		objectToMoveTowards=path.nodes[currentNodeIndex];//set towards next destination
		currentNodeTransform=path.nodes[currentNodeIndex].transform;
		follow=false;//stop the object untill it gets next command
	}

	public void setCustomStartNode(GameObject customStartNode)//just provide default waypoint to start follwing the given path
	{
		Debug.Log("setting new path with custom node");
		// The first node with a matching name wins; with no match the target stays unchanged but
		// following still starts.
		for(int i=0;i<path.nodes.Length;i++)
		{
			if(customStartNode.name==path.nodes[i].name)
			{
				Debug.Log("---->customNodeIndex:"+i);
				currentNodeIndex=i;
				objectToMoveTowards=path.nodes[i];
				currentNodeTransform=objectToMoveTowards.transform;
				break;
			}
		}
		follow=true;
	}


}
