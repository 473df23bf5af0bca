/*
 * Request action kinds valued 0 to 3, with Undefined as the last value.
 */
using UnityEngine;

public enum FB_RequestActionType {
	
	Send  = 0,
	AskFor = 1,
	Turn  = 2,
	Undefined = 3
}
