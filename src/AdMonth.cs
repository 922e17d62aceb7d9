/*
 * Twelve months in calendar order, numbered from 0, so JANUARY is 0 and DECEMBER is 11.
 */
using UnityEngine;

public enum AdMonth {
    JANUARY,
    FEBRUARY,
    MARCH,
    APRIL,
    MAY,
    JUNE,
    JULY,
    AUGUST,
    SEPTEMBER,
    OCTOBER,
    NOVEMBER,
    DECEMBER
};
