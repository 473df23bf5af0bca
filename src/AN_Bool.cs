/*
 * A two-value Yes/No enum whose members default to 0 and 1.
 */
using UnityEngine;

public enum AN_Bool {
	Yes, No
}
