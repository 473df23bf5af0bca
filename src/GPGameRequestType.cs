/*
 * Request types start at 1 for gift and 2 for wish, so 0 names no member.
 */
using UnityEngine;

public enum GPGameRequestType {	
	
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}
