/*
 * Moves pendant objects from a holding object onto bones of a character hierarchy. In each
 * hanging-point path such as "Spine/Neck/Hat", the last segment names a child of pendantBox and
 * the rest names a transform under roleRoot. Assigning RoleRoot reparents every listed child.
 * setLayer applies a layer to each pendant and all its descendants, and destroying this component
 * also destroys every pendant.
 */
using UnityEngine;
using System;

[SLua.CustomLuaClass]
public class Pendant : MonoBehaviour
{
	[SerializeField]
	[HideInInspector]
	private GameObject 		roleRoot;

	[HideInInspector]
	[SerializeField]
	private string 			roleRootPath;

	[HideInInspector]
	[SerializeField]
	private int 			pendantSize;

	[HideInInspector]
	[SerializeField]
	private string[] 		hangingPoint;
	public string[] HangingPoint{
		get{
			return hangingPoint;
		}
		set{
			hangingPoint = value;
		}
	}

	[SerializeField]
	[HideInInspector]
	private GameObject 		pendantBox;

	[SerializeField]
	[HideInInspector]
	private GameObject[] 	pendants;
	public GameObject[] Pendants{
		get{
			return pendants;
		}
		set{
			pendants = value;
		}
	}
	
	[HideInInspector]
	private Transform 		pendantBoxT;
	[HideInInspector]
	private Transform 		roleRootT;

	public GameObject PendantBox{
		get{
			return pendantBox;
		}
		set{
			pendantBox = value;
		}
	}

	public GameObject RoleRoot
	{
		get{ 
			return roleRoot;
		}
		set{ 
			roleRoot 		= value;
			// Reparenting happens on every assignment, so pendantBox and hangingPoint must already
			// be set.
			createpPendant();
		}
	}

	void Start () {
	
	}

	public void setLayer(int layer){

		foreach(GameObject go in pendants){
			upLayer(go,layer);
		}
	}

	private void upLayer(GameObject obj,int layer){
	
		obj.layer = layer;
		Transform trans = obj.transform;
		for(int i = 0,count = trans.childCount;i<count;++i)
		{
			upLayer(trans.GetChild(i).gameObject,layer);
		}
	}

	public void createpPendant(){

		if(roleRoot == null){
			return;
		}

		pendantBoxT 		= pendantBox.transform;
		roleRootT 			= roleRoot.transform;

		for(int i = 0,size = hangingPoint.Length;i<size;++i)
		{
			string path 		= hangingPoint[i];
			movePendant2Role(path);
		}
	}
	
	/// <summary>
	/// Drops the last segment: "Spine/Neck/Hat" gives "Spine/Neck", while a single name such as
	/// "Hat" is returned unchanged.
	/// </summary>
	public string getHangingPointBoxPath(string hangingPointPath){
	
		string[] paths 			= hangingPointPath.Split(new char[]{'/'});
		string 	pendantName 		= paths[paths.Length-1];
		return paths.Length > 1 ? hangingPointPath.Substring(0, hangingPointPath.Length - pendantName.Length - 1) : hangingPointPath;
	}

	private void movePendant2Role(string path){

		string[] paths = path.Split(new char[]{'/'});
		string 	pendantName 		= paths[paths.Length-1];
		// The pendant is looked up only as a direct child of the box, by the last segment of its
		// path.
		Transform boxPendantT 	= pendantBoxT.Find(pendantName);

		if(boxPendantT == null){
			Debug.LogError("can't find the pendant :" + pendantName);
			return;
		}

		// Only the last "/name" is cut, so a bone path containing the same segment stays whole.
		string 	hangingPointPath 	= getHangingPointBoxPath(path);
		Transform hangingPointTrans	= roleRootT.Find(hangingPointPath);

		boxPendantT.parent 		= hangingPointTrans;
	}
	
	void OnDestroy(){
		foreach(GameObject go  in pendants){
			Destroy(go);
		}
	}
}
