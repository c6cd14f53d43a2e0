/*
 * Holds the string IDs of five achievements and one leaderboard as compile-time constants, so
 * other code refers to them by name rather than repeating literals.
 */
using UnityEngine;

public static class GPGSIDS
{
  public const string achievement_amazing = "YOUR_ACHIEVEMENT_AMAZING_ID";
  public const string leaderboard_awesome_leaderboard = "YOUR_LEADERBOARD_AWESOME_ID";
  public const string achievement_remarkable = "YOUR_ACHIEVEMENT_REMARKABLE_ID";
  public const string achievement_you_are_awesome = "YOUR_ACHIEVEMENT_YOU_ARE_AWESOME_ID";
  public const string achievement_incredible = "YOUR_ACHIEVEMENT_INCREDIBLE_ID";
  public const string achievement_well_done = "YOUR_ACHIEVEMENT_WELL_DONE_ID";
}
