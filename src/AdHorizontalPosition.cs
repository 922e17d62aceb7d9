/*
 * Three horizontal placements; CENTER_HORIZONTAL is ordinal 0, so it is the default value.
 */
using UnityEngine;

public enum AdHorizontalPosition {
    CENTER_HORIZONTAL,
    LEFT,
    RIGHT
};
