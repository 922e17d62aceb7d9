/*
 * Two orientations: HORIZONTAL is ordinal 0 and the default, and VERTICAL is 1.
 */
using UnityEngine;

public enum AdOrientation {
    HORIZONTAL,
    VERTICAL
};
