/*
 * Data holder: an initially empty PathOwner list plus a flow id.
 */
using UnityEngine;
using System.Collections;

public class Flow {

	// PROPIETà 
	public ArrayList PathOwner;
	public int FlowCountId;

	// COSTRUTTORI
	public Flow(){
		PathOwner = new ArrayList();

	}

}
