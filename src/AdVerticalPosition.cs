/*
 * Three vertical placements; CENTER_VERTICAL is ordinal 0, so it is the default value.
 */
using UnityEngine;

public enum AdVerticalPosition {
    CENTER_VERTICAL,
    TOP,
    BOTTOM
};
