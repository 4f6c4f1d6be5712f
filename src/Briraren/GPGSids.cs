/*
 * Holds a flat table of public string constants. Each field name labels an achievement or a
 * leaderboard, and each value is an opaque identifier string. Callers reference the fields by
 * name, so the class has no state, no methods and no required call order.
 */
using UnityEngine;

namespace Briraren
{
    /// <summary>
    /// The class is static, so it cannot be instantiated. Because the members are const, their
    /// values are copied into calling code at compile time, so an edited value only takes effect in
    /// code that is recompiled against this class.
    /// </summary>
    public static class GPGSids
    {
        /// <summary>
        /// Declaration order follows neither the field names nor the tiers. Fields are looked up by
        /// name, so order carries no meaning, and adding or moving a line changes nothing for
        /// callers.
        /// </summary>
        public const string achievement_pass_40_levels_on_easy = "CgkI6faG2oYGEAIQFw";
        public const string achievement_own_5_towers = "CgkI6faG2oYGEAIQEg";
        public const string achievement_defeat_10_times = "CgkI6faG2oYGEAIQIA";
        /// <summary>
        /// Tiers of one goal are scattered through the list: air-unit counts appear here as 10000
        /// and later as 100, 100000 and 1000. Search by name prefix when updating a series.
        /// </summary>
        public const string achievement_crush_10000_air_units = "CgkI6faG2oYGEAIQCQ";
        public const string achievement_defeat_100_times = "CgkI6faG2oYGEAIQIQ";
        public const string achievement_use_airstrike_10_times = "CgkI6faG2oYGEAIQLQ";
        public const string achievement_buy_tesla_tower = "CgkI6faG2oYGEAIQKQ";
        public const string achievement_use_airstrike_1000_times = "CgkI6faG2oYGEAIQLw";
        public const string achievement_pass_30_levels_on_hard = "CgkI6faG2oYGEAIQHg";
        public const string achievement_own_10_towers = "CgkI6faG2oYGEAIQEw";
        public const string achievement_crush_5000_motorcycles = "CgkI6faG2oYGEAIQDw";
        public const string achievement_pass_20_levels_on_easy = "CgkI6faG2oYGEAIQFQ";
        public const string achievement_crush_100_air_units = "CgkI6faG2oYGEAIQBA";
        public const string achievement_crush_1000_jeeps = "CgkI6faG2oYGEAIQDg";
        public const string achievement_victory_100_times = "CgkI6faG2oYGEAIQJA";
        public const string achievement_use_airstrike_100_times = "CgkI6faG2oYGEAIQLg";
        public const string achievement_pass_10_levels_on_medium = "CgkI6faG2oYGEAIQGA";
        public const string achievement_buy_laser_tower = "CgkI6faG2oYGEAIQKg";
        /// <summary>
        /// Fields with the leaderboard_ prefix are interleaved with the achievements. This is one
        /// of three, with scores and levels further down.
        /// </summary>
        public const string leaderboard_stars = "CgkI6faG2oYGEAIQBQ";
        public const string achievement_pass_10_levels_on_hard = "CgkI6faG2oYGEAIQHA";
        public const string achievement_pass_40_levels_on_hard = "CgkI6faG2oYGEAIQHw";
        public const string achievement_pass_30_levels_on_medium = "CgkI6faG2oYGEAIQGg";
        public const string achievement_pass_30_levels_on_easy = "CgkI6faG2oYGEAIQFg";
        public const string achievement_victory_20_times = "CgkI6faG2oYGEAIQIw";
        public const string achievement_pass_1000_waves_of_enemies = "CgkI6faG2oYGEAIQJw";
        public const string achievement_invite_facebook_friends_100_times = "CgkI6faG2oYGEAIQLA";
        public const string achievement_own_2_towers = "CgkI6faG2oYGEAIQEQ";
        public const string achievement_crush_100000_air_units = "CgkI6faG2oYGEAIQCg";
        /// <summary>
        /// This is the only destroy_ achievement; the other unit counts use the crush_ or kill_
        /// prefixes.
        /// </summary>
        public const string achievement_destroy_1000000_units = "CgkI6faG2oYGEAIQEA";
        public const string achievement_victory_500_times = "CgkI6faG2oYGEAIQJQ";
        public const string achievement_crush_50_tanks = "CgkI6faG2oYGEAIQCw";
        public const string achievement_kill_10000_infantries = "CgkI6faG2oYGEAIQAg";
        public const string achievement_pass_20_levels_on_hard = "CgkI6faG2oYGEAIQHQ";
        public const string achievement_crush_1000_air_units = "CgkI6faG2oYGEAIQCA";
        public const string achievement_kill_100_infantries = "CgkI6faG2oYGEAIQAA";
        public const string achievement_pass_300_waves_of_enemies = "CgkI6faG2oYGEAIQJg";
        public const string achievement_pass_5000_waves_of_enemies = "CgkI6faG2oYGEAIQKA";
        public const string achievement_crush_200_air_balloons = "CgkI6faG2oYGEAIQDQ";
        public const string leaderboard_scores = "CgkI6faG2oYGEAIQBw";
        public const string achievement_crush_500_tanks = "CgkI6faG2oYGEAIQDA";
        public const string achievement_pass_10_levels_on_easy = "CgkI6faG2oYGEAIQFA";
        public const string achievement_defeat_1000_times = "CgkI6faG2oYGEAIQIg";
        public const string achievement_pass_20_levels_on_medium = "CgkI6faG2oYGEAIQGQ";
        public const string leaderboard_levels = "CgkI6faG2oYGEAIQBg";
        public const string achievement_kill_100000_infantries = "CgkI6faG2oYGEAIQAw";
        public const string achievement_invite_facebook_friends_10_times = "CgkI6faG2oYGEAIQKw";
        public const string achievement_crush_100_robots = "CgkI6faG2oYGEAIQMQ";
        public const string achievement_kill_1000_infantries = "CgkI6faG2oYGEAIQAQ";
        public const string achievement_pass_40_levels_on_medium = "CgkI6faG2oYGEAIQGw";
        /// <summary>
        /// The robot achievements sit at the end in both tiers, with 100 before 20, so they follow
        /// no numeric order.
        /// </summary>
        public const string achievement_crush_20_robots = "CgkI6faG2oYGEAIQMA";
    }
}
