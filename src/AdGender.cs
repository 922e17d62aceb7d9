/*
 * Three values, UNKNOWN at ordinal 0, then MALE at 1 and FEMALE at 2.
 */
using UnityEngine;

public enum AdGender {
    UNKNOWN,
    MALE,
    FEMALE
};
