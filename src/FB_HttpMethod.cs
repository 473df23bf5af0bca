/*
 * The HTTP verbs GET, POST and DELETE, with explicit values 0 to 2.
 */
using UnityEngine;

public enum FB_HttpMethod {
	
	GET = 0,
	POST = 1,
	DELETE = 2
	
}
