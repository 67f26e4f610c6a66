/*
 * Serializable per-level ad settings: level name, skippable flag and percentage.
 */
using System;

[Serializable]
public struct LevelAd {
    public string level_name;
    public bool skippable;
    public int skippable_perc;
}
