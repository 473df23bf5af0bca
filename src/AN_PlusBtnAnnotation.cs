/*
 * Annotation styles with explicit values 0 to 2: none, bubble and inline.
 */
using UnityEngine;

public enum AN_PlusBtnAnnotation {
	
	ANNOTATION_NONE = 0,
	ANNOTATION_BUBBLE = 1,
	ANNOTATION_INLINE = 2
	
}
