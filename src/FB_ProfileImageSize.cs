/*
 * Profile image sizes with lowercase members, valued from large 0 to square 3.
 */
using UnityEngine;

public enum FB_ProfileImageSize {
	
	large = 0,
	normal = 1,
	small = 2,
	square = 3
}
