/*
 * App request states with explicit values: Pending is 0 and Deleted is 1.
 */
using UnityEngine;

public enum FB_AppRequestState {
	
	Pending = 0,
	Deleted = 1
}
