/*
 * Five size names, with BANNER first at ordinal 0 and SMART_BANNER last at 4.
 */
using UnityEngine;

public enum AdSize {
    BANNER,
    IAB_MRECT,
    IAB_BANNER,
    IAB_LEADERBOARD,
    SMART_BANNER
};
