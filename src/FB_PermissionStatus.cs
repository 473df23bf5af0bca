/*
 * Permission status values, where Granted is 0 and Declined is 1.
 */
using UnityEngine;

public enum FB_PermissionStatus {
	
	Granted = 0,
	Declined = 1
}
