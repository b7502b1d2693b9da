/// <summary>
/// Holds compile-time string constants for achievement and leaderboard identifiers, each with a
/// Korean label in its trailing comment. Because the fields are const, their values are copied into
/// any assembly that uses them at compile time, so changing a value means rebuilding those callers
/// too.
/// </summary>
public static class GPGSGalaga
{
    public const string achievement_legendary_wingman = "ACHIEVEMENT_ID_LEGENDARY_WINGMAN"; // 전설의 윙맨
    /// <summary>
    /// This is the only leaderboard identifier in the class; every other field is an achievement
    /// identifier.
    /// </summary>
    public const string leaderboard_score_leaderboard = "LEADERBOARD_ID_SCORE_LEADERBOARD"; // 스코어리더보드
    public const string achievement_best_among_equels = "ACHIEVEMENT_ID_BEST_AMONG_EQUELS"; // 시리즈 최고
    public const string achievement_boss_galaga_exterminator = "ACHIEVEMENT_ID_BOSS_GALAGA_EXTERMINATOR"; // 보스갤러그 박멸
    public const string achievement_bee_exterminator = "ACHIEVEMENT_ID_BEE_EXTERMINATOR"; // 벌 박멸
    public const string achievement_treasure_hunter = "ACHIEVEMENT_ID_TREASURE_HUNTER"; // 보물찾기
    public const string achievement_wing_commander = "ACHIEVEMENT_ID_WING_COMMANDER"; // 윙 사령관
    public const string achievement_butterfly_exterminator = "ACHIEVEMENT_ID_BUTTERFLY_EXTERMINATOR"; // 나비박멸
    public const string achievement_squadron_leader = "ACHIEVEMENT_ID_SQUADRON_LEADER"; // 중대장
    public const string achievement_ace = "ACHIEVEMENT_ID_ACE"; // 에이스
    public const string achievement_dragonfly_exterminator = "ACHIEVEMENT_ID_DRAGONFLY_EXTERMINATOR"; // 잠자리 박멸
}
