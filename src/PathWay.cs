/*
 * Collects the child transforms as ordered path nodes and draws magenta debug lines between
 * consecutive nodes, raised one unit, in edit mode too.
 */
using UnityEngine;
[ExecuteInEditMode]
public class PathWay : MonoBehaviour {
	public Transform[] nodes;
	public bool isCircular;	
	// Use this for initialization
	void Start () {
		Transform[] curPositions = GetComponentsInChildren<Transform> ();
		// The caller's own transform comes first in the result, so it is skipped.
		nodes= new Transform[curPositions.Length-1];
		for(int i=0;i<nodes.Length;i++)
		{
			nodes[i]=curPositions[i+1];
		}
	}
	
	// Update is called once per frame
	void Update () {
		for(int i=0;i<nodes.Length-1;i++)
		{
			Debug.DrawLine(nodes[i].position-Vector3.down,nodes[i+1].position-Vector3.down,Color.magenta);
	
		}		
	}

}
