/*
 * Collection scope, where GLOBAL is 0 and FRIENDS is 1.
 */
using UnityEngine;

public enum GPCollectionType  {
	
	GLOBAL = 0,
	FRIENDS = 1
	
}
