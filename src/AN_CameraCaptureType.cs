/*
 * Names the two camera capture modes as integer constants 0 and 1.
 */
using UnityEngine;

public enum AN_CameraCaptureType {
	Thumbnail = 0,
	FullSizePhoto = 1
}
