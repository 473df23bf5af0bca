/*
 * Two image formats, JPG and PNG, with default values 0 and 1.
 */
using UnityEngine;

public enum AndroidCameraImageFormat  {
	
	JPG,
	PNG
}
