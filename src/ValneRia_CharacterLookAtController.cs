/*
 * Tracks colliders tagged "Enemy" while they are inside this object's trigger, and on LookAtEnemy
 * turns the grandparent transform to face the earliest-entered enemy still tracked. Destroyed
 * enemies are pruned first, and the aim point takes the parent's height so the turn stays level.
 */
using UnityEngine;
using System.Collections.Generic;

public class ValneRia_CharacterLookAtController : MonoBehaviour {

	public Transform lookObj;
	private List<GameObject> myListEnemy;

	// Use this for initialization
	void Start () {
		myListEnemy = new List<GameObject>();
	}

	void OnTriggerEnter( Collider col ){
		if( col.tag == "Enemy" ){
			myListEnemy.Add( col.gameObject );
		}
	}

	void OnTriggerExit( Collider col ){
		if( col.tag == "Enemy" ){
			myListEnemy.Remove( col.gameObject );
		}
	}

	void CheckListNullObject(){
		// Walks backwards so RemoveAt doesn't shift entries that are still to be checked.
		for( int i = myListEnemy.Count-1; i > -1; i-- ){
			if( myListEnemy[i] == null ){
				myListEnemy.RemoveAt(i);
			}
		}
	}

	public void LookAtEnemy(){
		CheckListNullObject();
		if( myListEnemy.Count > 0 ){
			lookObj.position = new Vector3( myListEnemy[0].transform.position.x, 
			                               transform.parent.gameObject.transform.position.y, 
			                               myListEnemy[0].transform.position.z );
			gameObject.transform.parent.parent.gameObject.transform.LookAt( lookObj );
		}
	}
}
