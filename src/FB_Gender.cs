/*
 * Gender values start at 1, so the default value 0 names no member.
 */
using UnityEngine;

public enum FB_Gender {
	
	Male = 1,
	Female = 2
}
