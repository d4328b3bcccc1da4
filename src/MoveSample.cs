/*
 * On start, moves this object two units along x and back, repeating with eased motion.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour {

	void Start(){
		iTween.MoveBy(gameObject, 
			          iTween.Hash("x", 2, 
		            	          "easeType", "easeInOutExpo", 
		                		  "loopType", "pingPong",
		                		  "delay", .1));
	}
}
