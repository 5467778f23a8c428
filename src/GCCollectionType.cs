/*
 * Collection types where FRIENDS is 0 and GLOBAL is 1, unlike GPCollectionType.
 */
using UnityEngine;

public enum GCCollectionType  {
	GLOBAL = 1,
	FRIENDS = 0
}
