/*
 * Two styles: DARK is ordinal 0 and so the default, and LIGHT is 1.
 */
using UnityEngine;

public enum AdMockupStyle {
    DARK,
    LIGHT
};
